/*
 * STAND-IN for the vendor's language-string library LngMapDll.dll, whose file format is not
 * known. It reads a plain text format of its own: one "ID=text" a line, where ID is a decimal
 * string number; "\n" in the text stands for a line break, and lines starting with '#' are
 * comments. The language index passed in is not needed: each file holds one language.
 * An unknown ID, or any ID before a file is loaded, gives an empty string.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_LINE 4096
#define MAX_TEXT 1024 /* the callers' buffers hold 1024 bytes */

typedef struct { int id; char *text; } entry;

static entry *entries;
static size_t entry_count;

void ClearLngDllC(void)
{
    for (size_t i = 0; i < entry_count; i++) free(entries[i].text);
    free(entries);
    entries = NULL;
    entry_count = 0;
}

static void load(const char *file)
{
    ClearLngDllC();
    char *path = strdup(file ? file : "");
    for (char *c = path; *c; c++)
        if (*c == '\\') *c = '/';
    FILE *f = fopen(path, "r");
    free(path);
    if (!f) return;

    char line[MAX_LINE];
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || !strchr(line, '=')) continue;
        char *eq = strchr(line, '=');
        *eq = 0;
        char *end;
        long id = strtol(line, &end, 10);
        if (end == line) continue;

        char *text = malloc(strlen(eq + 1) + 1), *o = text;
        for (const char *s = eq + 1; *s; s++) {
            if (s[0] == '\\' && s[1] == 'n') { *o++ = '\n'; s++; }
            else *o++ = *s;
        }
        *o = 0;
        entries = realloc(entries, (entry_count + 1) * sizeof *entries);
        entries[entry_count].id = (int)id;
        entries[entry_count].text = text;
        entry_count++;
    }
    fclose(f);
}

void SetLanguageIdxFullPath(int idx, const char *file)
{
    (void)idx;
    load(file);
}

void SetLanguageIdxC(int idx, const char *file)
{
    (void)idx;
    load(file);
}

void LoadLngStringC(int id, char *message)
{
    if (!message) return;
    message[0] = 0;
    for (size_t i = 0; i < entry_count; i++) {
        if (entries[i].id == id) {
            size_t n = strlen(entries[i].text);
            if (n > MAX_TEXT - 1) n = MAX_TEXT - 1;
            memcpy(message, entries[i].text, n);
            message[n] = 0;
            return;
        }
    }
}
