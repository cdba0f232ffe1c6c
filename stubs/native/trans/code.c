/* Stand-in for the PLC compiler library "trans" (see trans.c): code generation for download and
   upload (PLCComms.cs). A real compiler for the PLC is not rebuilt; the "code" here is plain and
   carries the instruction list, so that an upload gives the downloaded program back.

   The library holds one program, an instruction list: LadderToI (through translist) or ListToI
   take it from the editor, read_project from an uploaded internal code file, OpenFlowCode from a
   download-only project. The files it writes, each a body and a trailer that the program strips
   before it sends the body to the PLC (file numbers of PLCComms.FileNumEnum):
   - internal code (3, Internal_Save): LE16 length of the project info, the info
     (PLCInfoStruct.GetDownloadInfo), the instruction list; trailer 6.
   - flow code (SaveFlowCode, kept in a download-only project): the instruction list; trailer 6.
   - config table (2, CreateSpecFile): u8 1 when the default UART3 configuration is on, u8 count,
     then per pulse output of a sequence block LE16 Y number, LE16 instruction code; trailer 4.
     The system function block list beside it is empty: this library has none.
   - executable code (4, CreateExeCode): LE32 base address, LE16 parameter address, LE16 firmware
     version, then per instruction LE16 code, u8 operand count, per operand u8 type, u8 register
     kind, LE16 number, LE16 offset register, u8 bit (labels: one operand, their number);
     trailer 6. The interrupt file (6): per interrupt label I LE16 number, LE32 address of its
     record; trailer 4.
   - TG file (9, SaveTGFlie): LE16 number of edge contacts (LDP, ANDF...), each needs a TG memory
     of the PLC; trailer 6.
   - project head (1, CreateCommProjectFile, CreateSecretProjectFile, SaveProjectFile): 38 bytes,
     LE32 length of the internal code (0 when secret; complemented for PLC type JD), its CRC
     (bytes 4, 5: the upload rebuilds the trailer from them), LE32 lengths of the executable
     code, config table, interrupt file, function block code and TG file, LE16 tool version,
     LE16 length of the sequence block file (blocks.c) without its trailer, the 8-byte cipher
     code of the PLC.
   Trailer 6: LE32 length of the body, its CRC16 (Modbus, low byte first); trailer 4: LE16
   length, CRC16. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include "trans.h"

#define HEAD_LEN 38
enum { E_NotExistLabel = 185, E_CantOpenProjFile = 197, E_NoMatchForNext = 201, E_NoMatchSTL_STLE = 203,
       E_TGCountMax = 1042 };

int translist(const char *lpFileName, const LadNode *PrgNodesEdit, int Rows, int *ErrCode, int *ErrRow, int *ErrCol);

char *program;
size_t program_len;
static int uart3_default, pulse_count;
static struct { int y, code; } pulses[64];

static unsigned crc16(const uint8_t *b, size_t n)
{
    unsigned crc = 0xFFFF;
    for (size_t i = 0; i < n; i++) {
        crc ^= b[i];
        for (int j = 0; j < 8; j++) crc = crc & 1 ? crc >> 1 ^ 0xA001 : crc >> 1;
    }
    return crc;
}

uint8_t *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    uint8_t *b = malloc(size + 1);
    *len = fread(b, 1, size, f);
    b[*len] = 0;
    fclose(f);
    return b;
}

/* the body of a file with its trailer (4 or 6 bytes) checked; NULL when missing or damaged */
static uint8_t *read_body(const char *path, int trailer, size_t *len)
{
    uint8_t *b = read_all(path, len);
    if (b && *len >= (size_t)trailer) {
        size_t n = *len - trailer;
        uint8_t *t = b + n;
        size_t stored = trailer == 6 ? t[0] | t[1] << 8 | t[2] << 16 | (size_t)t[3] << 24 : t[0] | t[1] << 8;
        unsigned crc = crc16(b, n);
        if (stored == n && t[trailer - 2] == (crc & 0xFF) && t[trailer - 1] == crc >> 8) { *len = n; return b; }
    }
    free(b);
    return NULL;
}

static int write_file(const char *path, const uint8_t *body, size_t n, int trailer)
{
    FILE *f = fopen(path, "wb");
    if (!f) return -1;
    uint8_t t[6] = { n, n >> 8, n >> 16, n >> 24 };
    unsigned crc = crc16(body, n);
    if (trailer == 4) t[2] = crc, t[3] = crc >> 8;
    else t[4] = crc, t[5] = crc >> 8;
    fwrite(body, 1, n, f);
    fwrite(t, 1, trailer, f);
    fclose(f);
    return 0;
}

void set_program(const char *text, size_t n)
{
    if (n >= 3 && memcmp(text, "\xEF\xBB\xBF", 3) == 0) text += 3, n -= 3;
    free(program);
    program = malloc(n + 1);
    memcpy(program, text, n);
    program[n] = 0;
    program_len = n;
}

/* the next line of a text (without its line end and surrounding blanks); 0 at the end */
int next_line(const char **p, char *line, size_t size)
{
    if (!*p || !**p) return 0;
    const char *e = strchr(*p, '\n');
    size_t n = e ? (size_t)(e - *p) : strlen(*p);
    while (n && (**p == ' ' || **p == '\t')) (*p)++, n--;
    while (n && ((*p)[n - 1] == '\r' || (*p)[n - 1] == ' ' || (*p)[n - 1] == '\t')) n--;
    if (n >= size) n = size - 1;
    memcpy(line, *p, n);
    line[n] = 0;
    *p = e ? e + 1 : *p + strlen(*p);
    return 1;
}

typedef struct { uint8_t *b; size_t n, cap; } Buf;
static void put(Buf *b, const void *d, size_t n)
{
    if (b->n + n > b->cap) b->b = realloc(b->b, b->cap = (b->n + n) * 2 + 64);
    memcpy(b->b + b->n, d, n);
    b->n += n;
}
static void put16(Buf *b, unsigned v) { uint8_t d[2] = { v, v >> 8 }; put(b, d, 2); }
static void put32(Buf *b, uint32_t v) { uint8_t d[4] = { v, v >> 8, v >> 16, v >> 24 }; put(b, d, 4); }

/* number of a label line P5 / I0010 (letter given), -1 for other lines */
static int label_no(const char *line, char letter)
{
    char *e;
    if (line[0] != letter || line[1] < '0' || line[1] > '9') return -1;
    long v = strtol(line + 1, &e, 10);
    return *e ? -1 : (int)v;
}

static int tg_count(void)
{
    char line[1024];
    const char *p = program;
    LadNode node;
    int n = 0;
    while (next_line(&p, line, sizeof line)) {
        ParseResult r = trans_parse(line, &node);
        if (!r.err && r.index >= 0 && (trans_inst[r.index].InputType == IN_UpPulse || trans_inst[r.index].InputType == IN_DownPulse)) n++;
    }
    return n;
}

int LadderToI(const char *lpFileName, const LadNode *PrgNodesEdit, int Rows, int *ErrCode, int *ErrRow, int *ErrCol)
{
    char tmp[1024];
    const char *dir = getenv("TMPDIR");
    snprintf(tmp, sizeof tmp, "%s/transXXXXXX", dir && *dir ? dir : "/tmp");
    int fd = lpFileName && *lpFileName ? -1 : mkstemp(tmp);
    if (fd >= 0) close(fd);
    const char *path = fd >= 0 ? tmp : lpFileName;
    int rc = translist(path, PrgNodesEdit, Rows, ErrCode, ErrRow, ErrCol);
    size_t n;
    uint8_t *text = rc == 0 ? read_all(path, &n) : NULL;
    if (text) set_program((char *)text, n);
    free(text);
    if (fd >= 0) unlink(tmp);
    return rc;
}

/* ErrAdr: the step address of the first line in error */
int ListToI(const char *lpFileName, int *ErrAdr, int *ErrType)
{
    size_t n;
    char *text = (char *)read_all(lpFileName, &n), line[1024];
    *ErrAdr = 0; *ErrType = 0;
    if (!text) { *ErrType = E_App_File_Folder; return -1; }
    const char *p = text;
    LadNode node;
    while (next_line(&p, line, sizeof line)) {
        ParseResult r = trans_parse(strncmp(line, "\xEF\xBB\xBF", 3) ? line : line + 3, &node);
        if (r.err) { *ErrType = r.err; free(text); return -1; }
        *ErrAdr += r.steps;
    }
    *ErrAdr = 0;
    set_program(text, n);
    free(text);
    return 0;
}

int Internal_Save(const char *lpFileName, const uint8_t *InfoBuf, int Len, int *ErrCode)
{
    Buf b = { 0 };
    put16(&b, Len);
    put(&b, InfoBuf, Len);
    put(&b, program ? program : "", program_len);
    *ErrCode = write_file(lpFileName, b.b, b.n, 6) ? E_App_File_Folder : 0;
    free(b.b);
    return *ErrCode ? -1 : 0;
}

int read_project(const char *lpFileName, uint8_t *InfoBuf, int *InfoLen, int *ErrType)
{
    size_t n;
    uint8_t *b = read_body(lpFileName, 6, &n);
    *InfoLen = 0; *ErrType = 0;
    size_t info = b && n >= 2 ? b[0] | b[1] << 8 : 0;
    if (!b || 2 + info > n) { free(b); *ErrType = E_CantOpenProjFile; return -1; }
    memcpy(InfoBuf, b + 2, info);
    *InfoLen = (int)info;
    set_program((char *)b + 2 + info, n - 2 - info);
    free(b);
    return 0;
}

int IMakeList(const char *lpFileName, int *ErrCode, int *ErrRow, int *ErrCol)
{
    FILE *f = fopen(lpFileName, "wb");
    *ErrCode = *ErrRow = *ErrCol = 0;
    if (!f) { *ErrCode = E_App_File_Folder; return -1; }
    fwrite(program ? program : "", 1, program_len, f);
    fclose(f);
    return 0;
}

/* Checks what spans lines: FOR/NEXT and STL/STLE in pairs, the label of each CALL present.
   TrigNodeNOMax: the edge contacts (TG). A new compile starts here, so the config table empties. */
int Gram_Check(int *TrigNodeNOMax, int *ErrType, int *ConflictResources, int BDConfig, short HWVer)
{
    (void)BDConfig; (void)HWVer;
    char line[1024], labels[1024];
    const char *p = program;
    int fors = 0, stls = 0;
    *TrigNodeNOMax = tg_count();
    *ErrType = *ConflictResources = 0;
    uart3_default = pulse_count = 0;
    while (next_line(&p, line, sizeof line)) {
        char op[16] = "";
        sscanf(line, "%15s", op);
        fors += !strcasecmp(op, "FOR") - !strcasecmp(op, "NEXT");
        stls += !strcasecmp(op, "STL") - !strcasecmp(op, "STLE");
        if (fors < 0 || stls < 0) break;
        int target;
        if (!strcasecmp(op, "CALL") && sscanf(line + 4, " %*[Pp]%d", &target) == 1) {
            const char *q = program;
            int found = 0;
            while (!found && next_line(&q, labels, sizeof labels)) found = label_no(labels, 'P') == target;
            if (!found) { *ErrType = E_NotExistLabel; return -1; }
        }
    }
    if (fors) *ErrType = E_NoMatchForNext;
    else if (stls) *ErrType = E_NoMatchSTL_STLE;
    return *ErrType ? -1 : 0;
}

int XC_AddUart3DefaultConfig(int *ErrType)
{
    uart3_default = 1;
    *ErrType = 0;
    return 0;
}

int AddSequenceBlockPluseToConfigTable(const char *YNum, short InstCode, int *ErrInfo, int *ConflictResources)
{
    *ErrInfo = *ConflictResources = 0;
    if (pulse_count < 64 && YNum && (YNum[0] == 'Y' || YNum[0] == 'y')) {
        pulses[pulse_count].y = (int)strtol(YNum + 1, NULL, 8);
        pulses[pulse_count++].code = InstCode;
    }
    return 0;
}

void CreateSpecFile(const char *lpFileName, const char *SysFuncbList)
{
    Buf b = { 0 };
    uint8_t head[2] = { uart3_default, pulse_count };
    put(&b, head, 2);
    for (int i = 0; i < pulse_count; i++) { put16(&b, pulses[i].y); put16(&b, pulses[i].code); }
    write_file(lpFileName, b.b, b.n, 4);
    free(b.b);
    FILE *f = fopen(SysFuncbList, "wb");
    if (f) fclose(f);
}

int ProjectToProcess(int *ErrType, int *TrigNodeNOMax)
{
    *ErrType = 0;
    *TrigNodeNOMax = tg_count();
    return program ? 0 : -1;
}

int SaveFlowCode(const char *FilePath)
{
    return write_file(FilePath, (uint8_t *)(program ? program : ""), program_len, 6);
}

int OpenFlowCode(const char *FilePath)
{
    size_t n;
    uint8_t *b = read_body(FilePath, 6, &n);
    if (!b) return -1;
    set_program((char *)b, n);
    free(b);
    return 0;
}

int CreateExeCode(const char *InternalFileName, const void *RegRangeArr, uint32_t BaseAddress, uint16_t ParameterStartAddr,
                  const char *ExeFileName, const char *CofFileName, const char *InterruptFileName, int *ErrType,
                  short *ErrInstCode, uint16_t VerNo)
{
    (void)InternalFileName; (void)RegRangeArr; (void)CofFileName;
    Buf exe = { 0 }, irq = { 0 };
    char line[1024];
    const char *p = program;
    LadNode node;
    *ErrType = 0; *ErrInstCode = 0;
    put32(&exe, BaseAddress);
    put16(&exe, ParameterStartAddr);
    put16(&exe, VerNo);
    while (next_line(&p, line, sizeof line) && !*ErrType) {
        ParseResult r = trans_parse(line, &node);
        if (r.err) { *ErrType = r.err; *ErrInstCode = node.InstCode; break; }
        if (node.NodeType == ND_COMMENT || !line[0]) continue;
        int no = label_no(line, 'I');
        if (no >= 0) { put16(&irq, no); put32(&irq, BaseAddress + (uint32_t)exe.n); }
        put16(&exe, (uint16_t)node.InstCode);
        if (node.NodeType == ND_LABEL) {
            uint8_t op[3] = { 1, NO_LabelKind, 0 };
            put(&exe, op, 3);
            put16(&exe, label_no(line, line[0]));
            put16(&exe, 0);
            put(&exe, op + 2, 1);
            continue;
        }
        put(&exe, &node.OperandCodeNum, 1);
        for (int i = 0; i < node.OperandCodeNum; i++) {
            OperandCode *c = &node.Code[i];
            put(&exe, &c->OperandType, 1);
            put(&exe, &c->RegType, 1);
            put16(&exe, c->RegNo);
            put16(&exe, c->OffsetNo);
            put(&exe, &c->BitOffset, 1);
        }
    }
    if (!*ErrType && (write_file(ExeFileName, exe.b, exe.n, 6) || write_file(InterruptFileName, irq.b, irq.n, 4)))
        *ErrType = E_App_File_Folder;
    free(exe.b);
    free(irq.b);
    return *ErrType ? -1 : 0;
}

int SaveTGFlie(const char *TGFileName, uint16_t TGMaxCount, int *ErrType)
{
    Buf b = { 0 };
    int n = tg_count();
    *ErrType = n > TGMaxCount ? E_TGCountMax : 0;
    put16(&b, n);
    if (!*ErrType && write_file(TGFileName, b.b, b.n, 6)) *ErrType = E_App_File_Folder;
    free(b.b);
    return *ErrType ? -1 : 0;
}

/* length of a file without its trailer, -1 when it is missing */
static long body_len(const char *path, int trailer)
{
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    long n = ftell(f) - trailer;
    fclose(f);
    return n < 0 ? 0 : n;
}

static void put_at(uint8_t *h, int at, uint32_t v, int bytes)
{
    for (int i = 0; i < bytes; i++) h[at + i] = (uint8_t)(v >> 8 * i);
}

static int create_head(const char *UserProjectFile, const char *InternalFileName, const char *ExeFileName, const char *CofFileName,
                       const char *InterruptFileName, const char *FuncbFileName, const char *TGFileName, const char *SBlockFileName,
                       const uint8_t *Cipher, int *ErrType)
{
    uint8_t h[HEAD_LEN] = { 0 };
    const char *files[] = { ExeFileName, CofFileName, InterruptFileName, FuncbFileName, TGFileName };
    const int trailers[] = { 6, 4, 4, 4, 6 };
    *ErrType = 0;
    if (InternalFileName) {
        size_t n;
        uint8_t *b = read_all(InternalFileName, &n);
        if (!b || n < 6) { free(b); *ErrType = E_CantOpenProjFile; return -1; }
        put_at(h, 0, (uint32_t)(n - 6), 4);
        h[4] = b[n - 2];
        h[5] = b[n - 1];
        free(b);
    }
    for (int i = 0; i < 5; i++) {
        long n = body_len(files[i], trailers[i]);
        if (n < 0) { *ErrType = E_CantOpenProjFile; return -1; }
        put_at(h, 6 + 4 * i, (uint32_t)n, 4);
    }
    long s = body_len(SBlockFileName, 6);
    put_at(h, 28, s > 0 ? (uint32_t)s : 0, 2);
    memcpy(h + 30, Cipher, 8);
    FILE *f = fopen(UserProjectFile, "wb");
    if (!f) { *ErrType = E_App_File_Folder; return -1; }
    fwrite(h, 1, HEAD_LEN, f);
    fclose(f);
    return 0;
}

int CreateCommProjectFile(const char *UserProjectFile, const char *InternalFileName, const char *ExeFileName, const char *CofFileName,
                          const char *InterruptFileName, const char *FuncbFileName, const char *TGFileName, const char *SBlockFileName,
                          const uint8_t *Cipher, int *ErrType)
{
    return create_head(UserProjectFile, InternalFileName, ExeFileName, CofFileName, InterruptFileName, FuncbFileName, TGFileName,
                       SBlockFileName, Cipher, ErrType);
}

int CreateSecretProjectFile(const char *UserProjectFile, const char *ExeFileName, const char *CofFileName, const char *InterruptFileName,
                            const char *FuncbFileName, const char *TGFileName, const char *SBlockFileName, const uint8_t *Cipher, int *ErrType)
{
    return create_head(UserProjectFile, NULL, ExeFileName, CofFileName, InterruptFileName, FuncbFileName, TGFileName,
                       SBlockFileName, Cipher, ErrType);
}

/* The head as the PLC keeps it: with the tool version and cipher code; PLC type 2 (JD) keeps the
   internal code length complemented (PLCOem.GetInternalLen). */
int SaveProjectFile(const uint8_t *ProjectBuf, const char *UserProjectFile, uint16_t SuitToolVerNo, const uint8_t *Cipher,
                    int *ErrType, int PlcType)
{
    uint8_t h[HEAD_LEN];
    memcpy(h, ProjectBuf, HEAD_LEN);
    put_at(h, 26, SuitToolVerNo, 2);
    memcpy(h + 30, Cipher, 8);
    if (PlcType == 2) for (int i = 0; i < 4; i++) h[i] = ~h[i];
    FILE *f = fopen(UserProjectFile, "wb");
    *ErrType = f ? 0 : E_App_File_Folder;
    if (f) { fwrite(h, 1, HEAD_LEN, f); fclose(f); }
    return *ErrType ? -1 : 0;
}

/* The stand-in's executable code addresses no register or function block by its place in the
   PLC, so the PLC's tables (RegAddressInfor, FunctionAddressInfor) change nothing here, and
   CreateExeCode keeps no memory to free. */
void RegAddressInfor(const char *lpFileName) { (void)lpFileName; }
void FunctionAddressInfor(const char *lpFileName) { (void)lpFileName; }
void FreeCodeSpace(void) {}
