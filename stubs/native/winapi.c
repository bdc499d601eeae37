/* Stand-in for the Windows APIs the product P/Invokes (built as libwinapi.so, mapped by <dllmap>):
   kernel32 GetPrivateProfileStringW / WritePrivateProfileStringW (INI files, kept as UTF-8 text),
   LoadLibrary / GetProcAddress / FreeLibrary (dlopen), user32 SetForegroundWindow. */
#include <ctype.h>
#include <dlfcn.h>
#include <strings.h>
#include "winutil.h"

/* Trims blanks (CR included) around [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
    {
        (*s)++;
    }
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
    {
        (*e)--;
    }
}

/* [s, e) equals name, ASCII case ignored. */
static int same(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Where section sec and its key key are in the INI text b: sec is its header line (NULL when
   missing), last the end of its last non-blank line, ks/ke the key's line (NULL when missing),
   vs/ve the key's trimmed value. The first section of that name counts, as on Windows. */
struct hit
{
    const char *sec, *last, *ks, *ke, *vs, *ve;
};

static struct hit find(const char *b, const char *sec, const char *key)
{
    struct hit h = { 0 };
    const char *s = strncmp(b, "\xEF\xBB\xBF", 3) ? b : b + 3;
    while (*s)
    {
        const char *e = s + strcspn(s, "\n"), *ls = s, *le = e;
        trim(&ls, &le);
        if (ls < le && *ls == '[')
        {
            if (h.sec)
            {
                break;
            }
            const char *ns = ls + 1, *ne = memchr(ns, ']', le - ns);
            ne = ne ? ne : le;
            trim(&ns, &ne);
            if (same(ns, ne, sec))
            {
                h.sec = s;
                h.last = e;
            }
        }
        else if (h.sec && ls < le)
        {
            h.last = e;
            const char *ks = ls, *eq = memchr(ls, '=', le - ls);
            if (eq && !h.ks)
            {
                trim(&ks, &eq);
                if (same(ks, eq, key))
                {
                    h.ks = s;
                    h.ke = *e ? e + 1 : e;
                    h.vs = memchr(ls, '=', le - ls) + 1;
                    h.ve = le;
                    trim(&h.vs, &h.ve);
                }
            }
        }
        s = *e ? e + 1 : e;
    }
    return h;
}

int GetPrivateProfileStringW(const uint16_t *app, const uint16_t *key, const uint16_t *def,
                             uint16_t *ret, int size, const uint16_t *file)
{
    char *a = u16to8(app), *k = u16to8(key), *d = def ? u16to8(def) : strdup(""), *f = slashes(u16to8(file));
    size_t len, n = 0;
    char *b = readall(f, &len);
    const char *vs = d, *ve = d + strlen(d);
    trim(&vs, &ve);
    if (b && a && k)
    {
        struct hit h = find(b, a, k);
        if (h.ks)
        {
            vs = h.vs;
            ve = h.ve;
        }
    }
    char *v = strndup(vs, ve - vs);
    uint16_t *w = u8to16(v, &n);
    if (size > 0)
    {
        n = n < (size_t)size - 1 ? n : (size_t)size - 1;
        memcpy(ret, w, n * 2);
        ret[n] = 0;
    }
    else
    {
        n = 0;
    }
    free(a);
    free(k);
    free(d);
    free(f);
    free(b);
    free(v);
    free(w);
    return n;
}

/* Sets key=value in the section (a NULL value deletes the key); creates the file, appends the
   section when missing; every other line is kept as it is. New lines end in CRLF. */
int WritePrivateProfileStringW(const uint16_t *app, const uint16_t *key, const uint16_t *value,
                               const uint16_t *file)
{
    if (!app || !key)
    {
        return 0;
    }
    char *a = u16to8(app), *k = u16to8(key), *v = u16to8(value), *f = slashes(u16to8(file));
    size_t len = 0;
    char *b = readall(f, &len);
    b = b ? b : strdup("");
    struct hit h = find(b, a, k);
    FILE *o = fopen(f, "wb");
    if (o)
    {
        const char *at = b + len, *rest = b + len;
        if (h.ks && v)
        {
            at = h.vs;
            rest = h.ve;
        }
        else if (h.ks)
        {
            at = h.ks;
            rest = h.ke;
        }
        else if (h.sec && v)
        {
            at = rest = h.last > b && h.last[-1] == '\r' ? h.last - 1 : h.last;
        }
        fwrite(b, 1, at - b, o);
        if (h.ks && v)
        {
            fputs(v, o);
        }
        else if (h.sec && v)
        {
            fprintf(o, "%s%s=%s", *at == '\n' ? "\n" : "\r\n", k, v);
        }
        else if (!h.sec && v)
        {
            fprintf(o, "%s[%s]\r\n%s=%s\r\n", len && b[len - 1] != '\n' ? "\r\n" : "", a, k, v);
        }
        fwrite(rest, 1, b + len - rest, o);
    }
    int ok = o && fclose(o) == 0;
    free(a);
    free(k);
    free(v);
    free(f);
    free(b);
    return ok;
}

void *LoadLibrary(const char *name)
{
    char *p = slashes(strdup(name));
    void *h = dlopen(p, RTLD_NOW);
    free(p);
    return h;
}

void *GetProcAddress(void *module, const char *name)
{
    return module ? dlsym(module, name) : NULL;
}

int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}

/* Nothing to bring forward without a Windows desktop: succeeds, as Windows does for a window of its own. */
int SetForegroundWindow(void *hwnd)
{
    return 1;
}
