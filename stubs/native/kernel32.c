/*
 * STAND-IN for the Windows kernel32 private-profile (INI file) functions that FPSLogViewer's
 * IniControl calls: GetPrivateProfileString and WritePrivateProfileString, on real INI files.
 * Sections and keys match without regard to case; a missing file or section is created on
 * write. Paths that arrive with backslashes are taken with '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINE 4096

static char *unix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Section name of a "[name]" line, or NULL. The line is changed. */
static char *section_of(char *line)
{
    char *t = trim(line);
    if (*t != '[') return NULL;
    char *end = strchr(t, ']');
    if (!end) return NULL;
    *end = 0;
    return trim(t + 1);
}

/* Splits "key=value" into trimmed parts; returns 0 for other lines. The line is changed. */
static int key_value(char *line, char **key, char **value)
{
    char *eq = strchr(line, '=');
    if (!eq) return 0;
    *eq = 0;
    *key = trim(line);
    *value = trim(eq + 1);
    return **key != 0;
}

static int copy_out(const char *value, char *out, int size)
{
    if (!out || size <= 0) return 0;
    int n = (int)strlen(value);
    if (n > size - 1) n = size - 1;
    memcpy(out, value, n);
    out[n] = 0;
    return n;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
                            char *out, int size, const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    free(path);
    if (f) {
        char line[MAX_LINE], work[MAX_LINE];
        int in_section = 0;
        while (fgets(line, sizeof line, f)) {
            strcpy(work, line);
            char *sec = section_of(work);
            if (sec) {
                in_section = strcasecmp(sec, app ? app : "") == 0;
                continue;
            }
            char *k, *v;
            strcpy(work, line);
            if (in_section && key_value(work, &k, &v) && strcasecmp(k, key ? key : "") == 0) {
                fclose(f);
                return copy_out(v, out, size);
            }
        }
        fclose(f);
    }
    char *d = strdup(def ? def : "");
    int n = copy_out(trim(d), out, size);
    free(d);
    return n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    char **lines = NULL;
    size_t count = 0;
    char line[MAX_LINE];
    if (f) {
        while (fgets(line, sizeof line, f)) {
            lines = realloc(lines, (count + 1) * sizeof *lines);
            lines[count++] = strdup(line);
        }
        fclose(f);
    }

    /* Find the section, the key inside it, and the end of the section. */
    long sec_line = -1, key_line = -1, sec_end = (long)count;
    for (size_t i = 0; i < count; i++) {
        char work[MAX_LINE];
        strcpy(work, lines[i]);
        char *sec = section_of(work);
        if (sec) {
            if (sec_line >= 0) { sec_end = (long)i; break; }
            if (strcasecmp(sec, app) == 0) sec_line = (long)i;
            continue;
        }
        char *k, *v;
        strcpy(work, lines[i]);
        if (sec_line >= 0 && key_line < 0 && key_value(work, &k, &v) && strcasecmp(k, key) == 0)
            key_line = (long)i;
    }

    f = fopen(path, "w");
    free(path);
    if (!f) {
        for (size_t i = 0; i < count; i++) free(lines[i]);
        free(lines);
        return 0;
    }
    for (size_t i = 0; i < count; i++) {
        if ((long)i == key_line) {
            fprintf(f, "%s=%s\n", key, value);
            continue;
        }
        if (key_line < 0 && sec_line >= 0 && (long)i == sec_end) {
            fprintf(f, "%s=%s\n", key, value);
            sec_line = -2; /* written */
        }
        fputs(lines[i], f);
        size_t n = strlen(lines[i]);
        if (n && lines[i][n - 1] != '\n') fputc('\n', f);
    }
    if (key_line < 0 && sec_line >= 0)
        fprintf(f, "%s=%s\n", key, value);
    if (sec_line == -1)
        fprintf(f, "[%s]\n%s=%s\n", app, key, value);
    fclose(f);
    for (size_t i = 0; i < count; i++) free(lines[i]);
    free(lines);
    return 1;
}
