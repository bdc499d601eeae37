/* Stand-in for ps2pdfsdk.dll (VeryPDF PS to PDF SDK), built as libps2pdfsdk.so: VeryPDF_PSToPDF takes
   the command line Processor.ConvertPsToPdf builds, ps2pdf -$ <key> "<in.ps>" "<out.pdf>", and hands
   the conversion to Ghostscript. Returns 1 when the PDF was made, 0 on failure. */
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>

extern char **environ;

int VeryPDF_PSToPDF(const char *cmd)
{
    char *buf = strdup(cmd), *p = buf, *tok[16], *files[2], *out;
    int n = 0, nf = 0, status = -1;
    struct stat st;
    pid_t pid;
    while (n < 16)
    {
        p += strspn(p, " \t");
        if (!*p)
        {
            break;
        }
        if (*p == '"')
        {
            tok[n++] = ++p;
            p += strcspn(p, "\"");
        }
        else
        {
            tok[n++] = p;
            p += strcspn(p, " \t");
        }
        if (*p)
        {
            *p++ = 0;
        }
    }
    for (int i = 1; i < n && nf < 2; i++)
    {
        if (!strcmp(tok[i], "-$"))
        {
            i++;
        }
        else
        {
            files[nf++] = tok[i];
        }
    }
    if (nf == 2)
    {
        for (int i = 0; i < 2; i++)
        {
            for (p = files[i]; *p; p++)
            {
                *p = *p == '\\' ? '/' : *p;
            }
        }
        out = malloc(strlen(files[1]) + 16);
        strcpy(out, "-sOutputFile=");
        strcat(out, files[1]);
        char *argv[] = { "gs", "-q", "-dNOPAUSE", "-dBATCH", "-sDEVICE=pdfwrite", out, files[0], NULL };
        if (posix_spawnp(&pid, "gs", NULL, NULL, argv, environ) == 0 && waitpid(pid, &status, 0) < 0)
        {
            status = 0;
        }
        if (status != 0)
        {
            remove(files[1]);
        }
        free(out);
    }
    int ok = status == 0 && stat(files[1], &st) == 0 && st.st_size > 0;
    free(buf);
    return ok;
}
