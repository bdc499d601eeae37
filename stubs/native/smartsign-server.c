/* Stand-in for the SmartSign signing server (a remote service, not rebuilt).
   Usage: smartsign-server PORT [CHANNEL...]   listens on 127.0.0.1:PORT, one request per connection.
   Protocol (what the SmartSignClientDLL.dll stand-in sends):
     "CHECK\n"                          -> "OK 0\n"
     "SIGN <length> <channel>\n" <bytes> -> "OK <length>\n" <the document back>, when the channel is
                                           empty (the default) or one of CHANNEL...;
                                           "ERR unknown channel <channel>\n" otherwise.
   It does not sign: it takes the document and the channel and sends the document back. */
#include <arpa/inet.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

static void reply(int fd, const char *head, const char *body, size_t n)
{
    send(fd, head, strlen(head), MSG_NOSIGNAL);
    send(fd, body, n, MSG_NOSIGNAL);
}

int main(int argc, char **argv)
{
    struct sockaddr_in sa = { 0 };
    int one = 1, s = socket(AF_INET, SOCK_STREAM, 0);
    if (argc < 2)
    {
        fprintf(stderr, "usage: smartsign-server PORT [CHANNEL...]\n");
        return 2;
    }
    sa.sin_family = AF_INET;
    sa.sin_port = htons(atoi(argv[1]));
    sa.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(s, (struct sockaddr *)&sa, sizeof sa) || listen(s, 8))
    {
        perror("smartsign-server");
        return 1;
    }
    signal(SIGPIPE, SIG_IGN);
    for (;;)
    {
        int c = accept(s, NULL, NULL), off = 0;
        if (c < 0)
        {
            continue;
        }
        FILE *in = fdopen(c, "r");
        char line[1024], head[1100];
        size_t n;
        if (fgets(line, sizeof line, in))
        {
            line[strcspn(line, "\r\n")] = 0;
            if (!strcmp(line, "CHECK"))
            {
                reply(c, "OK 0\n", "", 0);
            }
            else if (sscanf(line, "SIGN %zu %n", &n, &off) == 1 && off)
            {
                char *ch = line + off, *doc = malloc(n + 1);
                int known = !*ch;
                for (int i = 2; i < argc; i++)
                {
                    known |= !strcmp(ch, argv[i]);
                }
                if (fread(doc, 1, n, in) != n)
                {
                    fprintf(stderr, "smartsign-server: short document\n");
                }
                else if (known)
                {
                    snprintf(head, sizeof head, "OK %zu\n", n);
                    reply(c, head, doc, n);
                    fprintf(stderr, "smartsign-server: signed %zu bytes, channel '%s'\n", n, ch);
                }
                else
                {
                    snprintf(head, sizeof head, "ERR unknown channel %s\n", ch);
                    reply(c, head, "", 0);
                    fprintf(stderr, "smartsign-server: refused channel '%s'\n", ch);
                }
                free(doc);
            }
            else
            {
                reply(c, "ERR bad request\n", "", 0);
            }
        }
        fclose(in);
    }
}
