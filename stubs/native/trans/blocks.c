/* Stand-in for the PLC compiler library "trans" (see trans.c): the code of configuration blocks
   and sequence blocks (ConfigBlock.cs, SequenceBlockLst.cs), in the plain code of code.c.
   - Cfg_FuncbEdit: one configuration block, its name (the instruction of its ladder node, such
     as "T_MSG\tK0") and the instruction list it stands for, checked line by line; index 0 starts
     the table again (ConfigBlockLst.ToInterCodes compiles every block in turn).
   - ReplaceCfgToMainInterCode: the program (code.c) gets each configuration node's list in
     place of the node's line, so the executable code does what the block says.
   - BlockInstToExeCode: the instructions of a file (a step of a sequence block, or its skip
     condition) as executable code records, as CreateExeCode writes them (code.c) without its
     header: LE16 instruction code, u8 operand count, per operand u8 type, u8 register kind, LE16
     number, LE16 offset register, u8 bit. The array the program gives holds 4096 bytes. The
     sequence block file around these records is written by the program (SequenceBlockLst.cs). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "trans.h"

#define MAX_CFG 256
#define EXE_CODE_MAX 4096

static struct { char name[256]; char *list; } cfgs[MAX_CFG];
static int cfg_count;

/* an instruction as its words joined by tabs, as the program writes a node ("T_MSG\tK0") */
static void key_of(const char *line, char *key, size_t size)
{
    char buf[1024];
    snprintf(buf, sizeof buf, "%s", line);
    key[0] = 0;
    for (char *w = strtok(buf, " \t"); w; w = strtok(NULL, " \t"))
        snprintf(key + strlen(key), size - strlen(key), "%s%s", key[0] ? "\t" : "", w);
}

/* ErrAdr: the step address of the first line in error, within the block */
int Cfg_FuncbEdit(const char *FilePath, const char *CfgName, int index, int *ErrAdr, int *ErrType)
{
    char line[1024];
    LadNode node;
    *ErrAdr = *ErrType = 0;
    if (index == 0) {
        for (int i = 0; i < cfg_count; i++) free(cfgs[i].list);
        cfg_count = 0;
    }
    size_t len;
    char *text = index < MAX_CFG ? (char *)read_all(FilePath, &len) : NULL;
    if (!text) { *ErrType = E_App_File_Folder; return -1; }
    for (const char *p = text; next_line(&p, line, sizeof line);) {
        ParseResult r = trans_parse(line, &node);
        if (r.err) { *ErrType = r.err; free(text); return -1; }
        *ErrAdr += r.steps;
    }
    *ErrAdr = 0;
    key_of(CfgName, cfgs[index].name, sizeof cfgs[index].name);
    cfgs[index].list = text;
    if (index >= cfg_count) cfg_count = index + 1;
    return 0;
}

void ReplaceCfgToMainInterCode(void)
{
    char line[1024], key[1024];
    size_t n = 0, cap = program_len + 1;
    char *out = malloc(cap);
    for (const char *p = program; next_line(&p, line, sizeof line);) {
        const char *part = line;
        key_of(line, key, sizeof key);
        for (int i = 0; i < cfg_count; i++)
            if (cfgs[i].list && strcasecmp(cfgs[i].name, key) == 0) part = cfgs[i].list;
        size_t len = strlen(part);
        if (n + len + 2 > cap) out = realloc(out, cap = (n + len) * 2 + 2);
        memcpy(out + n, part, len);
        n += len;
        if (!len || part[len - 1] != '\n') out[n++] = '\n';
    }
    set_program(out, n);
    free(out);
}

/* ErrRow: the line in error (from 0) */
int BlockInstToExeCode(const char *InstFileName, int *ErrRow, int *ErrType, int *ConflictResources, uint32_t BaseAddress,
                       uint16_t ParameterStartAddr, uint8_t *ExecodeStoreArray, int *ExeCodeLength)
{
    (void)BaseAddress; (void)ParameterStartAddr;    /* the records address nothing (see code.c) */
    char line[1024];
    LadNode node;
    int n = 0;
    *ErrRow = *ErrType = *ConflictResources = *ExeCodeLength = 0;
    size_t len;
    char *text = (char *)read_all(InstFileName, &len);
    if (!text) { *ErrType = E_App_File_Folder; return -1; }
    for (const char *p = text; next_line(&p, line, sizeof line) && !*ErrType; (*ErrRow)++) {
        ParseResult r = trans_parse(line, &node);
        if (r.err) { *ErrType = r.err; break; }
        if (node.NodeType == ND_COMMENT || !line[0]) continue;
        if (n + 3 + 7 * node.OperandCodeNum > EXE_CODE_MAX) { *ErrType = E_RowCountMax; break; }
        uint8_t *b = ExecodeStoreArray + n;
        b[0] = (uint8_t)node.InstCode; b[1] = (uint8_t)((uint16_t)node.InstCode >> 8);
        b[2] = node.OperandCodeNum;
        n += 3;
        for (int i = 0; i < node.OperandCodeNum; i++, n += 7) {
            OperandCode *c = &node.Code[i];
            uint8_t op[7] = { c->OperandType, c->RegType, c->RegNo, c->RegNo >> 8, c->OffsetNo, c->OffsetNo >> 8, c->BitOffset };
            memcpy(ExecodeStoreArray + n, op, 7);
        }
    }
    free(text);
    *ExeCodeLength = n;
    if (!*ErrType) *ErrRow = 0;
    return *ErrType ? -1 : 0;
}
