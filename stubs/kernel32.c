/* Stand-in for the Windows kernel32 profile-string API (WritePrivateProfileString, GetPrivateProfileString):
 * reads and edits ini files ([section] headers, key=value lines); '\' in a path is taken as '/'. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The path with '\' turned into '/'; the caller frees it. */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; p && *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* The whole file, NUL-terminated; NULL when it can't be read. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    size_t cap = 4096, n = 0, r;
    char *buf = malloc(cap + 1);
    while (buf && (r = fread(buf + n, 1, cap - n, f)) > 0) {
        n += r;
        if (n == cap) {
            char *b = realloc(buf, 2 * cap + 1);
            if (!b) {
                free(buf);
                buf = NULL;
                break;
            }
            buf = b;
            cap *= 2;
        }
    }
    fclose(f);
    if (buf) {
        buf[n] = '\0';
        *len = n;
    }
    return buf;
}

/* Bounds of [s, e) without leading and trailing blanks. */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
        (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Where a key stands in an ini text: its line, and where a new key of its section goes. */
struct place {
    int section_found;
    const char *key_line, *key_line_end; /* the key's line, with its line end */
    const char *value, *value_end;       /* the key's value, trimmed */
    const char *insert_at;               /* after the section's last non-blank line */
};

static void find(const char *text, size_t len, const char *section, const char *key, struct place *pl)
{
    const char *end = text + len, *line = text;
    int in_section = 0;

    memset(pl, 0, sizeof *pl);
    if (len >= 3 && memcmp(text, "\xEF\xBB\xBF", 3) == 0)
        line += 3;
    while (line < end) {
        const char *nl = memchr(line, '\n', end - line);
        const char *next = nl ? nl + 1 : end;
        const char *s = line, *e = nl ? nl : end;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(ns, ']', e - ns);
            if (ne) {
                trim(&ns, &ne);
                if (in_section)
                    return; /* the section ended without the key */
                in_section = same(ns, ne, section);
                if (in_section) {
                    pl->section_found = 1;
                    pl->insert_at = next;
                }
                line = next;
                continue;
            }
        }
        if (in_section && s < e) {
            pl->insert_at = next;
            const char *eq = memchr(s, '=', e - s);
            if (eq && *s != ';') {
                const char *ks = s, *ke = eq;
                trim(&ks, &ke);
                if (same(ks, ke, key)) {
                    pl->key_line = line;
                    pl->key_line_end = next;
                    pl->value = eq + 1;
                    pl->value_end = e;
                    trim(&pl->value, &pl->value_end);
                    return;
                }
            }
        }
        line = next;
    }
}

/* Writes key=val into [section] of the file, replacing the key's value or adding the key, the
 * section or the file when missing; a NULL val removes the key. Nonzero on success. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    if (!section || !key || !filePath)
        return 0;
    char *path = unix_path(filePath);
    size_t len = 0;
    char *text = read_all(path, &len);
    if (!text) {
        text = strdup("");
        len = 0;
    }

    const char *crlf = strstr(text, "\r\n"), *lf = strchr(text, '\n');
    const char *eol = (!lf || (crlf && crlf + 1 == lf)) ? "\r\n" : "\n";
    struct place pl;
    find(text, len, section, key, &pl);

    FILE *f = (pl.key_line || val) ? fopen(path, "wb") : NULL;
    int ok = f != NULL || !val;
    if (f) {
        const char *end = text + len;
        if (pl.key_line) {
            fwrite(text, 1, pl.key_line - text, f);
            if (val) {
                const char *le = pl.key_line_end; /* the line keeps its own line end */
                fprintf(f, "%s=%s", key, val);
                if (le[-1] == '\n')
                    fputs(le - 2 >= pl.key_line && le[-2] == '\r' ? "\r\n" : "\n", f);
            }
            fwrite(pl.key_line_end, 1, end - pl.key_line_end, f);
        } else if (pl.section_found) {
            fwrite(text, 1, pl.insert_at - text, f);
            if (pl.insert_at > text && pl.insert_at[-1] != '\n')
                fputs(eol, f);
            fprintf(f, "%s=%s%s", key, val, eol);
            fwrite(pl.insert_at, 1, end - pl.insert_at, f);
        } else {
            fwrite(text, 1, len, f);
            if (len > 0 && text[len - 1] != '\n')
                fputs(eol, f);
            fprintf(f, "[%s]%s%s=%s%s", section, eol, key, val, eol);
        }
        ok = fclose(f) == 0;
    }
    free(text);
    free(path);
    return ok;
}

/* Copies the value of key in [section] of the file into retVal (at most size-1 bytes, ended by
 * NUL), or def when the file, section or key is missing; returns the number of bytes copied. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size,
                            const char *filePath)
{
    if (!retVal || size <= 0)
        return 0;
    const char *src = def ? def : "", *src_end = src + strlen(src);
    while (src_end > src && isspace((unsigned char)src_end[-1]))
        src_end--;

    char *text = NULL;
    if (section && key && filePath) {
        char *path = unix_path(filePath);
        size_t len = 0;
        text = read_all(path, &len);
        free(path);
        if (text) {
            struct place pl;
            find(text, len, section, key, &pl);
            if (pl.key_line) {
                src = pl.value;
                src_end = pl.value_end;
            }
        }
    }

    size_t n = src_end - src;
    if (n > (size_t)size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
            n--; /* no cut inside a UTF-8 character */
    }
    memcpy(retVal, src, n);
    retVal[n] = '\0';
    free(text);
    return (int)n;
}
