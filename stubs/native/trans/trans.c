/* Stand-in for "trans", the PLC compiler library that the program calls through DllImport("trans")
   (XCPLC.cs). The real library can't be had; this one is built by the 004 build into libtrans.so.

   How the pieces fit:
   - trans.c (this file): the state the program loads into the library. ReadIniFile takes the
     instruction table the program read from InstInfo.xml/InstCode.ini and reads the model's
     register sections from <ModelPath>RegAssist.ini; InitCfg_Func and C_FuncbEdit take the names
     of the configuration blocks and C function blocks, which then parse as box instructions.
     OperandConvertToRealRegNo maps a register number onto the model's real numbering.
   - trans.h: the memory layouts the program marshals (LadNode, Dll_InstInfoStruct...).
   - inst.c: one instruction line -> LadNode (Analog1Cmd, OneCmd2Obj), one operand (MonOpChk), and
     whether an instruction may be used (CheckInstIsPermit), all from that table.
   - ladlist.c: ladder <-> instruction list (translist, translad) for series/parallel networks.
   Code generation for download (LadderToI, ListToI, CreateExeCode...) belongs in further files of
   this folder; they can use trans_parse (inst.c) and the tables here. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include "trans.h"

DllInstInfo *trans_inst;
int trans_inst_count;
static int loaded_serial = -1, loaded_model = -1;

/* RegAssist.ini: per register kind X..ED (InternalRegTypeEnum 1..14) sections [K] num=n and
   [Ki] NoMin/NoMax/ObjNo, decimal numbers (X and Y too, as RegInfo.cs reads them). */
typedef struct { int min, max, obj; } Section;
static Section *sections[RT_ED + 1];
static int section_count[RT_ED + 1];
static const char *kind_names[RT_ED + 1] = { "", "X", "Y", "M", "S", "T", "C", "SM", "D", "FD", "TD", "CD", "SD", "SFD", "ED" };

/* configuration block names (InitCfg_Func) and C function block names (C_FuncbEdit) */
static char cfg_names[64][256], func_names[64][256];
static int cfg_count, func_count;

/* 1 when the number is in one of the model's sections of that kind (X, Y numbers already read as
   octal); *real_no then is its real number. 1 as well when no model is loaded. */
int trans_reg_in_range(int regtype, int user_no, int *real_no)
{
    *real_no = user_no;
    if (regtype <= 0 || regtype > RT_ED || sections[regtype] == NULL) return 1;
    for (int i = 0; i < section_count[regtype]; i++) {
        Section s = sections[regtype][i];
        if (user_no >= s.min && user_no <= s.max) { *real_no = s.obj + user_no - s.min; return 1; }
    }
    return 0;
}

/* A block name parses as a box with its operands: a configuration block takes one (its number), a
   C function block two (the word and bit areas it works on). The name as the block has it, or NULL. */
const char *trans_block_name(const char *name, int *operands)
{
    for (int i = 0; i < cfg_count; i++) if (strcasecmp(cfg_names[i], name) == 0) { *operands = 1; return cfg_names[i]; }
    for (int i = 0; i < func_count; i++) if (strcasecmp(func_names[i], name) == 0) { *operands = 2; return func_names[i]; }
    return NULL;
}

static int ini_int(char **lines, int n, const char *section, const char *key, int def)
{
    int in = 0;
    size_t klen = strlen(key);
    for (int i = 0; i < n; i++) {
        char *l = lines[i];
        while (isspace((unsigned char)*l)) l++;
        if (*l == '[') {
            char *e = strchr(l, ']');
            in = e && (size_t)(e - l - 1) == strlen(section) && strncasecmp(l + 1, section, e - l - 1) == 0;
        } else if (in && strncasecmp(l, key, klen) == 0) {
            char *p = l + klen;
            while (*p == ' ' || *p == '\t') p++;
            if (*p == '=') return atoi(p + 1);
        }
    }
    return def;
}

static void read_reg_assist(const char *ModelPath)
{
    char path[1024];
    snprintf(path, sizeof path, "%sRegAssist.ini", ModelPath);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    FILE *f = fopen(path, "rb");
    if (!f) return;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size = fread(text, 1, size, f);
    text[size] = 0;
    fclose(f);
    int n = 0;
    char **lines = malloc(sizeof(char *) * (size + 1));
    for (char *l = strtok(text, "\r\n"); l; l = strtok(NULL, "\r\n")) lines[n++] = l;
    for (int k = 1; k <= RT_ED; k++) {
        int num = ini_int(lines, n, kind_names[k], "num", 0);
        sections[k] = calloc(num + 1, sizeof(Section));
        section_count[k] = num;
        for (int i = 0; i < num; i++) {
            char name[16];
            snprintf(name, sizeof name, "%s%d", kind_names[k], i + 1);
            sections[k][i].min = ini_int(lines, n, name, "NoMin", 0);
            sections[k][i].max = ini_int(lines, n, name, "NoMax", -1);
            sections[k][i].obj = ini_int(lines, n, name, "ObjNo", 0);
        }
    }
    free(lines);
    free(text);
}

/* 0 when the series/model is not the one loaded, so the program loads it (PLC.FixSerialModelInDll) */
int CheckSelectSerialModel(int SeralNo, int ModelNo)
{
    return (SeralNo == loaded_serial && ModelNo == loaded_model) ? 1 : 0;
}

void FreeAssistTableMemo(void)
{
    free(trans_inst);
    trans_inst = NULL;
    trans_inst_count = 0;
    for (int k = 0; k <= RT_ED; k++) { free(sections[k]); sections[k] = NULL; section_count[k] = 0; }
    loaded_serial = loaded_model = -1;
}

void ReadIniFile(int SeralNo, int ModelNo, const char *SerialPath, const char *HardWarePath, const char *ModelPath,
                 int InstNum, DllInstInfo *mInstInfo, DllInstCodeStr *mInstCodestr)
{
    (void)SerialPath; (void)HardWarePath; (void)mInstCodestr;
    FreeAssistTableMemo();
    trans_inst = malloc(sizeof(DllInstInfo) * (InstNum > 0 ? InstNum : 1));
    memcpy(trans_inst, mInstInfo, sizeof(DllInstInfo) * InstNum);
    trans_inst_count = InstNum;
    read_reg_assist(ModelPath);
    loaded_serial = SeralNo;
    loaded_model = ModelNo;
}

static void take_names(char names[64][256], int *count, const char *rows, int Count)
{
    *count = 0;
    for (int i = 0; i < Count && *count < 64; i++) {
        const char *r = rows + (size_t)i * 256;
        if (r[0] == 0) continue;
        memcpy(names[*count], r, 255);
        names[*count][255] = 0;
        (*count)++;
    }
}

/* each name one row of 256 chars (XCPLC.cs: char[,] marshalled one byte a char) */
void InitCfg_Func(const char *FuncbNames, int Count) { take_names(cfg_names, &cfg_count, FuncbNames, Count); }
void C_FuncbEdit(const char *FuncbNames, int Count) { take_names(func_names, &func_count, FuncbNames, Count); }

/* The nodes keep register numbers as the user wrote them; OperandConvertToRealRegNo maps one. */
void RegNOConvert(void) {}

void OperandConvertToRealRegNo(uint8_t RegType, uint16_t *RegNo)
{
    int real;
    if (trans_reg_in_range(RegType, *RegNo, &real)) *RegNo = (uint16_t)real;
}
