/* Stand-in for Windows' kernel32 GetPrivateProfileString: key's value in [section] of the file, else def. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *filePath)
{
    char path[4096], line[4096], *p, *value = NULL;
    int inSection = 0;
    FILE *f;
    snprintf(path, sizeof path, "%s", filePath);
    for (p = path; (p = strchr(p, '\\')); )
        *p = '/';
    f = fopen(path, "r");
    while (f && !value && fgets(line, sizeof line, f))
    {
        p = trim(line);
        if (*p == '[')
        {
            p[strcspn(p, "]")] = 0;
            inSection = !strcasecmp(trim(p + 1), section);
        }
        else if (inSection && (value = strchr(p, '=')))
        {
            *value++ = 0;
            value = strcasecmp(trim(p), key) ? NULL : trim(value);
        }
    }
    if (f)
        fclose(f);
    snprintf(retVal, size, "%s", value ? value : def);
    return strlen(retVal);
}
