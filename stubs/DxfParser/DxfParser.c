/* Stand-in for the native DxfParser.dll that 067 SimpleDxfParser calls (cdecl: CreateDxfParser,
 * DestroyDxfParser, GetRectSizeX). GetRectSizeX reads the drawing extents from the DXF header
 * ($EXTMIN/$EXTMAX, group code 10) and returns their X span, 0 when the file or the extents are missing.
 * Built by 067's project: gcc -shared -fPIC -o libDxfParser.so DxfParser.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int created;

void CreateDxfParser(void) { created = 1; }
void DestroyDxfParser(void) { created = 0; }

static void trim(char *s)
{
    size_t n = strlen(s);
    while (n && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ')) s[--n] = 0;
    char *p = s;
    while (*p == ' ') p++;
    memmove(s, p, strlen(p) + 1);
}

double GetRectSizeX(const char *fileName)
{
    FILE *f = fopen(fileName, "r");
    char code[256], value[256];
    double min = 0, max = 0;
    int found = 0, which = 0;
    if (!f) return 0;
    while (fgets(code, sizeof code, f) && fgets(value, sizeof value, f)) {
        trim(code);
        trim(value);
        if (!strcmp(code, "9")) which = !strcmp(value, "$EXTMIN") ? 1 : !strcmp(value, "$EXTMAX") ? 2 : 0;
        else if (!strcmp(code, "10") && which) {
            if (which == 1) min = atof(value); else max = atof(value);
            found |= which;
            which = 0;
        }
        else if (!strcmp(code, "0") && !strcmp(value, "ENDSEC") && found) break;
    }
    fclose(f);
    return found == 3 ? max - min : 0;
}
