/* Shared by the native stand-ins for Windows DLLs (winapi.c, smartsign-client.c): UTF-16 <-> UTF-8
   (Windows wide strings are 16-bit units, wchar_t is 32 bits here), Windows paths, whole-file read. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* UTF-16 (NUL-terminated) to a malloc'd UTF-8 string; NULL stays NULL. */
static inline char *u16to8(const uint16_t *s)
{
    if (!s)
    {
        return NULL;
    }
    size_t n = 0;
    while (s[n])
    {
        n++;
    }
    char *o = malloc(n * 3 + 1), *p = o;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        }
        if (c < 0x80)
        {
            *p++ = c;
        }
        else if (c < 0x800)
        {
            *p++ = 0xC0 | c >> 6;
            *p++ = 0x80 | (c & 0x3F);
        }
        else if (c < 0x10000)
        {
            *p++ = 0xE0 | c >> 12;
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        }
        else
        {
            *p++ = 0xF0 | c >> 18;
            *p++ = 0x80 | (c >> 12 & 0x3F);
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        }
    }
    *p = 0;
    return o;
}

/* UTF-8 to a malloc'd NUL-terminated UTF-16 string, its length in *len; a byte that is not valid
   UTF-8 is taken as the character of that code (Latin-1). */
static inline uint16_t *u8to16(const char *s, size_t *len)
{
    const unsigned char *p = (const unsigned char *)s;
    uint16_t *o = malloc((strlen(s) + 1) * 2);
    size_t k = 0;
    while (*p)
    {
        uint32_t c = *p;
        int extra = c >= 0xF8 ? 0 : c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        for (int j = 1; j <= extra; j++)
        {
            if ((p[j] & 0xC0) != 0x80)
            {
                extra = 0;
            }
        }
        if (extra)
        {
            c &= 0x3F >> extra;
            for (int j = 1; j <= extra; j++)
            {
                c = c << 6 | (p[j] & 0x3F);
            }
        }
        p += 1 + extra;
        if (c >= 0x10000)
        {
            o[k++] = 0xD800 + ((c - 0x10000) >> 10);
            o[k++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
        }
        else
        {
            o[k++] = c;
        }
    }
    o[k] = 0;
    *len = k;
    return o;
}

/* Windows path separators to '/', in place. */
static inline char *slashes(char *p)
{
    for (char *q = p; *q; q++)
    {
        if (*q == '\\')
        {
            *q = '/';
        }
    }
    return p;
}

/* The whole file in a malloc'd buffer with a NUL after it, its size in *len; NULL when it cannot be read. */
static inline char *readall(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
    {
        return NULL;
    }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    rewind(f);
    char *b = n < 0 ? NULL : malloc(n + 1);
    if (b)
    {
        *len = fread(b, 1, n, f);
        b[*len] = 0;
    }
    fclose(f);
    return b;
}
