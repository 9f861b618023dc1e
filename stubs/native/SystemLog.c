/*
 * STAND-IN for the product's log reader library SystemLog.dll, as FPSLogViewer's FileMgr calls
 * it: one log file open at a time, read line by line or whole. Paths that arrive with
 * backslashes are taken with '/'.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LINE_BUFFER 1024 /* FileMgr's line buffer */

static FILE *reader;

/* Copies at most LINE_BUFFER - 1 bytes and the NUL, and nothing past them: after a whole-file
 * read, FileMgr's buffer is only as large as that file. */
static void copy_line(char *message, const char *line)
{
    size_t n = strlen(line);
    if (n > LINE_BUFFER - 1) n = LINE_BUFFER - 1;
    memcpy(message, line, n);
    message[n] = 0;
}

static FILE *open_path(const char *name)
{
    char *path = strdup(name ? name : "");
    for (char *c = path; *c; c++)
        if (*c == '\\') *c = '/';
    FILE *f = fopen(path, "rb");
    free(path);
    return f;
}

void LogReaderClose(void)
{
    if (reader) fclose(reader);
    reader = NULL;
}

int LogReaderOpen(const char *name)
{
    LogReaderClose();
    reader = open_path(name);
    return reader != NULL;
}

/* Copies the next line, without its line break, into message; 0 at the end. */
int LogReaderReadLine(char *message)
{
    char line[65536];
    if (!reader || !fgets(line, sizeof line, reader)) return 0;
    line[strcspn(line, "\r\n")] = 0;
    copy_line(message, line);
    return 1;
}

/* The last non-empty line of the named file; 0 when there is none. */
int LogReaderReadEndLine(const char *name, char *message)
{
    message[0] = 0;
    FILE *f = open_path(name);
    if (!f) return 0;
    char line[65536];
    int found = 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (strspn(line, " \t") == strlen(line)) continue;
        copy_line(message, line);
        found = 1;
    }
    fclose(f);
    return found;
}

/* The buffer size LogReaderReadStream needs: the open file's size plus its terminating NUL. */
int LogReaderGetFileSize(void)
{
    if (!reader) return 0;
    long pos = ftell(reader);
    fseek(reader, 0, SEEK_END);
    long size = ftell(reader);
    fseek(reader, pos, SEEK_SET);
    return (int)size + 1;
}

/* The whole open file, NUL-terminated. */
int LogReaderReadStream(char *message)
{
    if (!reader) return 0;
    int size = LogReaderGetFileSize() - 1;
    fseek(reader, 0, SEEK_SET);
    size_t n = fread(message, 1, (size_t)size, reader);
    message[n] = 0;
    return 1;
}
