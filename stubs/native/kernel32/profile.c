/* Stand-in for the five kernel32 private-profile calls IniClass makes (Mono has no kernel32):
   built by the program's build as libkernel32.so. They read and write real INI files as the
   Windows calls do: sections and keys match without case, a value loses its blanks and its
   enclosing quotes, a null section or key lists the names, a null key or value deletes, and a
   write keeps the rest of the file. Paths may use '\' (turned into '/'). Files are bytes: the
   caller decodes them. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char *text; size_t len; } File;

static void unix_path(const char *in, char *out)
{
    snprintf(out, 4096, "%s", in);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

static File load(const char *path)
{
    char p[4096];
    File f = { NULL, 0 };
    unix_path(path, p);
    FILE *fp = fopen(p, "rb");
    if (!fp) { f.text = calloc(1, 1); return f; }
    fseek(fp, 0, SEEK_END);
    long n = ftell(fp);
    fseek(fp, 0, SEEK_SET);
    f.text = malloc(n + 1);
    f.len = fread(f.text, 1, n, fp);
    f.text[f.len] = 0;
    fclose(fp);
    return f;
}

/* One line: [b, e) without its end of line, next = start of the following line. */
static int next_line(const File *f, size_t *pos, size_t *b, size_t *e)
{
    if (*pos >= f->len) return 0;
    *b = *pos;
    char *nl = memchr(f->text + *pos, '\n', f->len - *pos);
    *pos = nl ? (size_t)(nl - f->text) + 1 : f->len;
    *e = nl ? (size_t)(nl - f->text) : f->len;
    if (*e > *b && f->text[*e - 1] == '\r') (*e)--;
    return 1;
}

static void trim(const char *s, size_t *b, size_t *e)
{
    while (*b < *e && isspace((unsigned char)s[*b])) (*b)++;
    while (*e > *b && isspace((unsigned char)s[*e - 1])) (*e)--;
}

static int same(const char *s, size_t b, size_t e, const char *name)
{
    return strlen(name) == e - b && strncasecmp(s + b, name, e - b) == 0;
}

/* Section header "[name]": name range, or 0. */
static int section(const char *s, size_t b, size_t e, size_t *nb, size_t *ne)
{
    trim(s, &b, &e);
    if (b >= e || s[b] != '[') return 0;
    const char *c = memchr(s + b, ']', e - b);
    if (!c) return 0;
    *nb = b + 1; *ne = c - s;
    trim(s, nb, ne);
    return 1;
}

/* "key=value" line: key and value ranges, or 0. */
static int entry(const char *s, size_t b, size_t e, size_t *kb, size_t *ke, size_t *vb, size_t *ve)
{
    trim(s, &b, &e);
    if (b >= e || s[b] == ';') return 0;
    const char *q = memchr(s + b, '=', e - b);
    *kb = b; *ke = q ? (size_t)(q - s) : e;
    *vb = q ? *ke + 1 : e; *ve = e;
    trim(s, kb, ke);
    trim(s, vb, ve);
    return 1;
}

/* Copies n bytes (a list when list != 0: its items end in NUL, the list in a second NUL). */
static int put(char *buf, int size, const char *src, size_t n, int list)
{
    if (size <= 0) return 0;
    if (!list || size < 2) {
        size_t m = n < (size_t)size - 1 ? n : (size_t)size - 1;
        memcpy(buf, src, m);
        buf[m] = 0;
        return (int)m;
    }
    if (n + 1 > (size_t)size) { memcpy(buf, src, size - 2); buf[size - 2] = buf[size - 1] = 0; return size - 2; }
    memcpy(buf, src, n);
    buf[n] = 0;
    return (int)n;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *buf, int size, const char *path)
{
    File f = load(path);
    char *list = malloc(f.len + 2);
    size_t n = 0, pos = 0, b, e, nb, ne, kb, ke, vb, ve;
    int in = 0, r = -1;
    while (r < 0 && next_line(&f, &pos, &b, &e)) {
        if (section(f.text, b, e, &nb, &ne)) {
            if (!sec) { memcpy(list + n, f.text + nb, ne - nb); n += ne - nb; list[n++] = 0; }
            else in = same(f.text, nb, ne, sec);
        } else if (in && entry(f.text, b, e, &kb, &ke, &vb, &ve)) {
            if (!key) { memcpy(list + n, f.text + kb, ke - kb); n += ke - kb; list[n++] = 0; }
            else if (same(f.text, kb, ke, key)) {
                if (ve - vb >= 2 && (f.text[vb] == '"' || f.text[vb] == '\'') && f.text[ve - 1] == f.text[vb]) { vb++; ve--; }
                r = put(buf, size, f.text + vb, ve - vb, 0);
            }
        }
    }
    if (r < 0) {
        if (!sec || !key) r = put(buf, size, list, n, 1);
        else {
            size_t dn = def ? strlen(def) : 0;
            while (dn > 0 && def[dn - 1] == ' ') dn--;
            r = put(buf, size, def ? def : "", dn, 0);
        }
    }
    free(list);
    free(f.text);
    return r;
}

/* Decimal, or hex after "0x"; a leading sign is taken. */
int GetPrivateProfileInt(const char *sec, const char *key, int def, const char *path)
{
    char v[64];
    if (GetPrivateProfileString(sec, key, "", v, sizeof v, path) == 0) return def;
    char *p = v;
    int neg = *p == '-';
    if (*p == '-' || *p == '+') p++;
    long n = (p[0] == '0' && (p[1] == 'x' || p[1] == 'X')) ? strtol(p + 2, NULL, 16) : strtol(p, NULL, 10);
    return (int)(neg ? -n : n);
}

/* key == NULL deletes the section, value == NULL the key; a new key goes at the end of its
   section, a new section at the end of the file; new lines end in CR LF. */
int WritePrivateProfileString(const char *sec, const char *key, const char *value, const char *path)
{
    if (!sec) return 0;
    File f = load(path);
    size_t pos = 0, b, e, nb, ne, kb, ke, vb, ve;
    size_t cut_b = f.len, cut_e = f.len, ins = f.len;   /* replace [cut_b, cut_e) with the new text */
    int in = 0, found_sec = 0, done = 0;
    while (!done && next_line(&f, &pos, &b, &e)) {
        if (section(f.text, b, e, &nb, &ne)) {
            if (in) { done = 1; break; }
            in = same(f.text, nb, ne, sec);
            if (in) { found_sec = 1; cut_b = b; ins = pos; }
        } else if (in) {
            if (key && entry(f.text, b, e, &kb, &ke, &vb, &ve) && same(f.text, kb, ke, key)) {
                cut_b = b; cut_e = pos; done = 2;
            }
            if (e > b && !done) ins = pos;
        }
    }
    char *add = malloc(strlen(sec) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + 16);
    add[0] = 0;
    if (!key) {                                   /* delete the whole section */
        if (!found_sec) { free(add); free(f.text); return 1; }
        cut_e = (done == 1) ? b : f.len;
    } else if (done == 2) {                       /* the key's line */
        if (value) sprintf(add, "%s=%s\r\n", key, value);
    } else {
        if (!value) { free(add); free(f.text); return 1; }
        if (found_sec) { cut_b = cut_e = ins; sprintf(add, "%s=%s\r\n", key, value); }
        else {
            cut_b = cut_e = f.len;
            sprintf(add, "%s[%s]\r\n%s=%s\r\n", (f.len && f.text[f.len - 1] != '\n') ? "\r\n" : "", sec, key, value);
        }
    }
    char p[4096];
    unix_path(path, p);
    FILE *fp = fopen(p, "wb");
    if (!fp) { free(add); free(f.text); return 0; }
    fwrite(f.text, 1, cut_b, fp);
    /* a key written at the end of a section whose last line has no end of line */
    if (key && value && done != 2 && found_sec && cut_b > 0 && f.text[cut_b - 1] != '\n') fputs("\r\n", fp);
    fputs(add, fp);
    fwrite(f.text + cut_e, 1, f.len - cut_e, fp);
    fclose(fp);
    free(add);
    free(f.text);
    return 1;
}

/* A struct is stored as the hex of its bytes followed by the hex of their sum (mod 256). */
int WritePrivateProfileStruct(const char *sec, const char *key, const unsigned char *data, int size, const char *path)
{
    if (!data) return WritePrivateProfileString(sec, key, NULL, path);
    char *v = malloc(2 * size + 3);
    unsigned sum = 0;
    for (int i = 0; i < size; i++) { sprintf(v + 2 * i, "%02X", data[i]); sum += data[i]; }
    sprintf(v + 2 * size, "%02X", sum & 0xFF);
    int r = WritePrivateProfileString(sec, key, v, path);
    free(v);
    return r;
}

int GetPrivateProfileStruct(const char *sec, const char *key, unsigned char *data, int size, const char *path)
{
    int n = 2 * size + 2, ok = 1;
    char *v = malloc(n + 2);
    unsigned sum = 0, x;
    if (GetPrivateProfileString(sec, key, "", v, n + 2, path) != n) ok = 0;
    for (int i = 0; ok && i <= size; i++) {
        if (!isxdigit((unsigned char)v[2 * i]) || !isxdigit((unsigned char)v[2 * i + 1])) { ok = 0; break; }
        sscanf(v + 2 * i, "%2x", &x);
        if (i < size) { data[i] = (unsigned char)x; sum += x; }
        else ok = (sum & 0xFF) == x;
    }
    free(v);
    return ok;
}
