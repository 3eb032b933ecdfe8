/*
 * Stand-in for the one kernel32.dll function that ZaldeLio calls, GetBinaryType, for systems
 * without Windows (Mono under Linux). ZaldeLio.dll.config beside ZaldeLio.dll maps kernel32.dll
 * to this library there; Windows ignores that map and uses its own kernel32.dll.
 *
 * It reads the file's PE header: a PE32 image gives SCS_32BIT_BINARY (0), a PE32+ image
 * SCS_64BIT_BINARY (6). Anything else fails (returns 0) and leaves the type unset. Mono takes errno
 * as the last error, so a file that is not an executable sets the Windows code ERROR_BAD_EXE_FORMAT.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define SCS_32BIT_BINARY 0
#define SCS_64BIT_BINARY 6
#define ERROR_BAD_EXE_FORMAT 193

static int read_at(FILE *file, long offset, unsigned char *buffer, size_t size)
{
    return fseek(file, offset, SEEK_SET) == 0 && fread(buffer, 1, size, file) == size;
}

int GetBinaryType(const char *application_name, uint32_t *binary_type)
{
    unsigned char dos_header[64], pe_header[26];
    FILE *file = fopen(application_name, "rb");
    if (file == NULL)
        return 0;
    int is_pe = read_at(file, 0, dos_header, sizeof dos_header) && dos_header[0] == 'M' && dos_header[1] == 'Z';
    /* The DOS header holds the offset of the PE signature at 0x3C, little-endian. */
    long pe_offset = is_pe ? (long)(dos_header[0x3C] | dos_header[0x3D] << 8 | dos_header[0x3E] << 16 |
                                    (uint32_t)dos_header[0x3F] << 24) : 0;
    is_pe = is_pe && read_at(file, pe_offset, pe_header, sizeof pe_header) && memcmp(pe_header, "PE\0\0", 4) == 0;
    fclose(file);
    if (!is_pe) {
        errno = ERROR_BAD_EXE_FORMAT;
        return 0;
    }
    /* The optional header's magic follows the 4-byte signature and the 20-byte file header. */
    unsigned magic = pe_header[24] | pe_header[25] << 8;
    if (magic == 0x10B)
        *binary_type = SCS_32BIT_BINARY;
    else if (magic == 0x20B)
        *binary_type = SCS_64BIT_BINARY;
    else {
        errno = ERROR_BAD_EXE_FORMAT;
        return 0;
    }
    return 1;
}
