/* Stand-in for the kernel32 INI functions the app calls: reads and writes real INI files
   (UTF-8 on disk, UTF-16 names as Windows' W functions take them). */
#include <ctype.h>
#include <stdio.h>
#include "zvstub.h"

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

/* UTF-16 to a malloc'd UTF-8 string; NULL stays NULL. A file name's backslashes become slashes. */
static char *to_utf8(const wchar16 *s, int path)
{
    if (!s)
        return NULL;
    size_t n = 0;
    while (s[n])
        n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xd800 && c < 0xdc00 && s[i + 1] >= 0xdc00 && s[i + 1] < 0xe000)
            c = 0x10000 + ((c - 0xd800) << 10) + (s[++i] - 0xdc00);
        if (path && c == '\\')
            c = '/';
        if (c < 0x80)
            *o++ = c;
        else if (c < 0x800)
            *o++ = 0xc0 | c >> 6, *o++ = 0x80 | (c & 0x3f);
        else if (c < 0x10000)
            *o++ = 0xe0 | c >> 12, *o++ = 0x80 | (c >> 6 & 0x3f), *o++ = 0x80 | (c & 0x3f);
        else
            *o++ = 0xf0 | c >> 18, *o++ = 0x80 | (c >> 12 & 0x3f), *o++ = 0x80 | (c >> 6 & 0x3f), *o++ = 0x80 | (c & 0x3f);
    }
    *o = 0;
    return out;
}

/* UTF-8 to UTF-16 in out of size units, cut and terminated; returns the units written. */
static int to_utf16(const char *s, wchar16 *out, int size)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n + 1 < size) {
        uint32_t c = *p++;
        int more = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
        c &= more ? 0x3f >> more : 0x7f;
        for (; more && (*p & 0xc0) == 0x80; more--)
            c = c << 6 | (*p++ & 0x3f);
        if (c >= 0x10000 && n + 2 < size) {
            out[n++] = 0xd800 + ((c - 0x10000) >> 10);
            out[n++] = 0xdc00 + ((c - 0x10000) & 0x3ff);
        } else if (c < 0x10000)
            out[n++] = c;
        else
            break;
    }
    out[n] = 0;
    return n;
}

/* The file's lines, without line ends; NULL when it cannot be read. */
static char **read_lines(const char *path, int *count)
{
    FILE *f = fopen(path, "rb");
    *count = 0;
    if (!f)
        return NULL;
    char **lines = NULL, buf[4096];
    while (fgets(buf, sizeof buf, f)) {
        char *line = buf;
        if (*count == 0 && !strncmp(line, "\xef\xbb\xbf", 3))
            line += 3;
        line[strcspn(line, "\r\n")] = 0;
        lines = realloc(lines, (*count + 1) * sizeof *lines);
        lines[(*count)++] = strdup(line);
    }
    fclose(f);
    return lines ? lines : calloc(1, sizeof *lines);
}

static void free_lines(char **lines, int count)
{
    for (int i = 0; i < count; i++)
        free(lines[i]);
    free(lines);
}

/* s without leading and trailing blanks, in place. */
static char *trim(char *s)
{
    while (isspace((unsigned char)*s))
        s++;
    size_t n = strlen(s);
    while (n && isspace((unsigned char)s[n - 1]))
        s[--n] = 0;
    return s;
}

/* Whether line is a section header; with name, whether it is that section. */
static int is_section(const char *line, const char *name)
{
    char *copy = strdup(line), *t = trim(copy);
    size_t n = strlen(t);
    int r = n >= 2 && t[0] == '[' && t[n - 1] == ']';
    if (r && name) {
        t[n - 1] = 0;
        r = !strcasecmp(trim(t + 1), name);
    }
    free(copy);
    return r;
}

/* Whether line sets key; *value then points into line. */
static int is_key(char *line, const char *key, char **value)
{
    char *eq = strchr(line, '=');
    if (!eq)
        return 0;
    char *copy = strndup(line, eq - line);
    int r = !strcasecmp(trim(copy), key);
    free(copy);
    *value = eq + 1;
    return r;
}

/* Index of key's line in section, or -1; *start gets the section's header line (-1: none). */
static int find(char **lines, int count, const char *section, const char *key, int *start)
{
    int in = 0;
    char *value;
    *start = -1;
    for (int i = 0; i < count; i++) {
        if (is_section(lines[i], NULL)) {
            in = is_section(lines[i], section);
            if (in && *start < 0)
                *start = i;
        } else if (in && key && is_key(lines[i], key, &value))
            return i;
    }
    return -1;
}

int GetPrivateProfileString(const wchar16 *app, const wchar16 *key, const wchar16 *def,
                            wchar16 *ret, int size, const wchar16 *file)
{
    if (!ret || size <= 0)
        return 0;
    char *path = to_utf8(file, 1), *section = to_utf8(app, 0), *name = to_utf8(key, 0);
    char *found = NULL, *value, *d = def ? to_utf8(def, 0) : strdup("");
    int count, start;
    pthread_mutex_lock(&mu);
    char **lines = path && section && name ? read_lines(path, &count) : NULL;
    int i = lines ? find(lines, count, section, name, &start) : -1;
    if (i >= 0 && is_key(lines[i], name, &value)) {
        /* A value in matching quotes is given without them. */
        found = trim(value);
        size_t n = strlen(found);
        if (n >= 2 && (found[0] == '"' || found[0] == '\'') && found[n - 1] == found[0]) {
            found[n - 1] = 0;
            found++;
        }
    }
    int n = to_utf16(found ? found : trim(d), ret, size);
    if (lines)
        free_lines(lines, count);
    pthread_mutex_unlock(&mu);
    free(path), free(section), free(name), free(d);
    return n;
}

/* A NULL key removes the section, a NULL value the key. The file is made if missing. */
int WritePrivateProfileString(const wchar16 *app, const wchar16 *key, const wchar16 *value,
                              const wchar16 *file)
{
    char *path = to_utf8(file, 1), *section = to_utf8(app, 0), *name = to_utf8(key, 0);
    char *text = to_utf8(value, 0), *entry = NULL;
    int count = 0, start, ok = 0;
    pthread_mutex_lock(&mu);
    char **lines = path && section ? read_lines(path, &count) : NULL;
    if (!lines && path && section)
        lines = calloc(1, sizeof *lines);
    if (lines) {
        int i = find(lines, count, section, name, &start), end = count;
        if (name && text) {
            entry = malloc(strlen(name) + strlen(text) + 2);
            sprintf(entry, "%s=%s", name, text);
        }
        FILE *f = fopen(path, "wb");
        if (f) {
            if (start >= 0)
                for (end = start + 1; end < count && !is_section(lines[end], NULL); end++)
                    ;
            /* A new key goes after the section's last non-blank line. */
            int at = end;
            while (at > start + 1 && !*trim(lines[at - 1]))
                at--;
            for (int k = 0; k < count; k++) {
                if (!name && start >= 0 && k >= start && k < end)
                    continue;
                if (k == i) {
                    if (entry)
                        fprintf(f, "%s\r\n", entry);
                    continue;
                }
                if (k == at && i < 0 && start >= 0 && entry)
                    fprintf(f, "%s\r\n", entry);
                fprintf(f, "%s\r\n", lines[k]);
            }
            if (i < 0 && start >= 0 && at == count && entry)
                fprintf(f, "%s\r\n", entry);
            if (start < 0 && entry)
                fprintf(f, "[%s]\r\n%s\r\n", section, entry);
            ok = fclose(f) == 0;
        }
        free_lines(lines, count);
    }
    pthread_mutex_unlock(&mu);
    free(path), free(section), free(name), free(text), free(entry);
    return ok;
}
