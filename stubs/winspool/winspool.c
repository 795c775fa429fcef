/* Stand-in for the Windows print spooler (winspool.Drv), a printer device for running and
 * testing the POS client under Mono on Linux. It implements only the calls that
 * src/POS/NativeMethods.cs declares. A printer is a sub-folder of the folder named by the
 * environment variable POS_SPOOL; each document (StartDocPrinter..EndDocPrinter) is written,
 * with the raw bytes as sent, to a new file job-<time>-<pid>-<n>.prn in that printer's folder.
 * Build: gcc -shared -fPIC -O2 -o libwinspool.Drv.so winspool.c */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { char dir[4096]; FILE *job; } printer;

static int counter;

int OpenPrinterA(const char *name, printer **out, void *defaults)
{
    const char *spool = getenv("POS_SPOOL");
    struct stat st;
    printer *p;
    (void)defaults;
    *out = NULL;
    if (!spool || !name || !*name || strchr(name, '/') || !strcmp(name, ".") || !strcmp(name, "..")) {
        errno = 1801; /* ERROR_INVALID_PRINTER_NAME */
        return 0;
    }
    p = calloc(1, sizeof *p);
    if (!p || snprintf(p->dir, sizeof p->dir, "%s/%s", spool, name) >= (int)sizeof p->dir
        || stat(p->dir, &st) != 0 || !S_ISDIR(st.st_mode)) {
        free(p);
        errno = 1801;
        return 0;
    }
    *out = p;
    return 1;
}

/* Only level 1 (DOC_INFO_1) is used; the document info is not needed for the file. */
int StartDocPrinterA(printer *p, int level, void *docInfo)
{
    char path[4200];
    (void)level; (void)docInfo;
    if (!p || p->job) { errno = 6; return 0; } /* ERROR_INVALID_HANDLE */
    do {
        snprintf(path, sizeof path, "%s/job-%ld-%d-%d.prn", p->dir, (long)time(NULL), (int)getpid(), ++counter);
        p->job = fopen(path, "wbx");
    } while (!p->job && errno == EEXIST);
    return p->job ? counter : 0;
}

int StartPagePrinter(printer *p) { return p && p->job; }
int EndPagePrinter(printer *p) { return p && p->job; }

int WritePrinter(printer *p, const void *bytes, unsigned int count, unsigned int *written)
{
    size_t n = (p && p->job) ? fwrite(bytes, 1, count, p->job) : 0;
    if (written) *written = (unsigned int)n;
    return n == count;
}

int EndDocPrinter(printer *p)
{
    int ok = p && p->job && fclose(p->job) == 0;
    if (p) p->job = NULL;
    return ok;
}

int ClosePrinter(printer *p)
{
    if (!p) return 0;
    if (p->job) fclose(p->job);
    free(p);
    return 1;
}
