/* Stand-in for SmartSignClientDLL.dll, the SmartSign service client SignUtility loads with LoadLibrary
   and calls through Cdecl delegates with UTF-16 strings, results as Win32 BOOL: CheckConnection(host,
   port) and Sign(host[:channel], port, docIn, docOut). It talks TCP to the SmartSign server stand-in
   (protocol at the top of stubs/SmartSignServer/Program.cs); the document that comes back replaces
   docOut. */
#define _GNU_SOURCE
#include <netdb.h>
#include <sys/socket.h>
#include <unistd.h>
#include "winutil.h"

static int dial(const char *host, unsigned port)
{
    struct addrinfo hints = { 0 }, *res, *a;
    char ps[12];
    int fd = -1;
    snprintf(ps, sizeof ps, "%u", port);
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, ps, &hints, &res))
    {
        return -1;
    }
    for (a = res; a && fd < 0; a = a->ai_next)
    {
        fd = socket(a->ai_family, a->ai_socktype, a->ai_protocol);
        if (fd >= 0 && connect(fd, a->ai_addr, a->ai_addrlen))
        {
            close(fd);
            fd = -1;
        }
    }
    freeaddrinfo(res);
    return fd;
}

static int sendall(int fd, const char *p, size_t n)
{
    while (n)
    {
        ssize_t w = send(fd, p, n, MSG_NOSIGNAL);
        if (w <= 0)
        {
            return 0;
        }
        p += w;
        n -= w;
    }
    return 1;
}

/* Sends the request line and body, reads the reply "OK <length>" and its bytes into a malloc'd
   buffer (*len its size); NULL when the connection fails or the server answers ERR. */
static char *request(const char *host, unsigned port, const char *line, const char *body, size_t n, size_t *len)
{
    int fd = dial(host, port);
    if (fd < 0)
    {
        return NULL;
    }
    char *data = NULL, reply[1024];
    FILE *in = fdopen(fd, "r");
    if (sendall(fd, line, strlen(line)) && sendall(fd, body, n) && fgets(reply, sizeof reply, in)
        && sscanf(reply, "OK %zu", len) == 1)
    {
        data = malloc(*len + 1);
        if (fread(data, 1, *len, in) != *len)
        {
            free(data);
            data = NULL;
        }
    }
    fclose(in);
    return data;
}

int CheckConnection(const uint16_t *host, uint32_t port)
{
    char *h = u16to8(host);
    size_t len;
    char *r = request(h, port, "CHECK\n", "", 0, &len);
    free(h);
    free(r);
    return r != NULL;
}

int Sign(const uint16_t *host, uint32_t port, const uint16_t *docIn, const uint16_t *docOut)
{
    char *h = u16to8(host), *fin = slashes(u16to8(docIn)), *fout = slashes(u16to8(docOut));
    char *channel = strchr(h, ':'), *doc, *signed_doc = NULL, *line;
    size_t n, len;
    int ok = 0;
    if (channel)
    {
        *channel++ = 0;
    }
    doc = readall(fin, &n);
    if (doc && asprintf(&line, "SIGN %zu %s\n", n, channel ? channel : "") > 0)
    {
        signed_doc = request(h, port, line, doc, n, &len);
        free(line);
    }
    FILE *o = signed_doc ? fopen(fout, "wb") : NULL;
    if (o)
    {
        ok = fwrite(signed_doc, 1, len, o) == len;
        ok = fclose(o) == 0 && ok;
    }
    free(h);
    free(fin);
    free(fout);
    free(doc);
    free(signed_doc);
    return ok;
}
