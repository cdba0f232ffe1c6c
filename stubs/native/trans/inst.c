/* Stand-in for the PLC compiler library "trans" (see trans.c): one instruction line or operand,
   parsed against the instruction table that ReadIniFile received (Analog1Cmd, OneCmd2Obj,
   MonOpChk, CheckInstIsPermit). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include "trans.h"

typedef struct { int kind, obj, regtype, bitreg, no, offset, bit; long value; int err; } Operand;

/* register names, longest first: user name, RegObjectEnum, InternalRegTypeEnum, bit register */
static const struct { const char *name; int obj, regtype, bitreg; } regs[] = {
    { "TD", RO_TD, RT_TD, 0 }, { "CD", RO_CD, RT_CD, 0 }, { "FD", RO_FD, RT_FD, 0 }, { "ED", RO_ED, RT_ED, 0 },
    { "X", RO_X, RT_X, 1 }, { "Y", RO_Y, RT_Y, 1 }, { "M", RO_M, RT_M, 1 }, { "S", RO_S, RT_S, 1 },
    { "T", RO_T, RT_T, 1 }, { "C", RO_C, RT_C, 1 }, { "D", RO_D, RT_D, 0 },
};

static int read_number(const char **p, long *v)
{
    const char *s = *p;
    *v = 0;
    while (isdigit((unsigned char)**p)) { *v = *v * 10 + (**p - '0'); (*p)++; if (*v > 9999999) return E_NumberLenErr; }
    return *p == s ? E_EleNoNumber : E_OK;
}

/* register name and number (no index, no bit); the number as the kind counts it */
static int parse_register(const char **p, Operand *o)
{
    const char *s = *p;
    unsigned i;
    long n;
    for (i = 0; i < sizeof regs / sizeof regs[0]; i++)
        if (strncmp(s, regs[i].name, strlen(regs[i].name)) == 0 && isdigit((unsigned char)s[strlen(regs[i].name)])) break;
    if (i == sizeof regs / sizeof regs[0]) return isalpha((unsigned char)*s) ? E_EleNotExist : E_FirstLetterErr;
    *p = s + strlen(regs[i].name);
    int err = read_number(p, &n);
    if (err) return err;
    o->obj = regs[i].obj; o->regtype = regs[i].regtype; o->bitreg = regs[i].bitreg;
    if (o->regtype == RT_X || o->regtype == RT_Y) {
        long v = 0, m = 1;
        for (; n > 0; n /= 10, m *= 8) { if (n % 10 > 7) return E_XYNotOctLetter; v += (n % 10) * m; }
        n = v;
    } else if (n >= 8000 && (o->regtype == RT_M || o->regtype == RT_D || o->regtype == RT_FD)) {
        /* M8000.., D8000.., FD8000.. are the system kinds SM, SD, SFD, counted from 0 */
        o->regtype = o->regtype == RT_M ? RT_SM : o->regtype == RT_D ? RT_SD : RT_SFD;
        o->obj = o->regtype == RT_SM ? RO_SM : o->regtype == RT_SD ? RO_SD : RO_SFD;
        n -= 8000;
    }
    int real;
    if (n > 65535 || !trans_reg_in_range(o->regtype, (int)n, &real)) return E_NumOverSpecRange;
    o->no = (int)n;
    return E_OK;
}

/* one operand: K.. / H.. constant, P../I.. label, register, register[D..], word register.bit */
static Operand parse_operand(const char *text)
{
    Operand o;
    memset(&o, 0, sizeof o);
    const char *p = text;
    if ((p[0] == 'K' && (isdigit((unsigned char)p[1]) || p[1] == '-')) || (p[0] == 'H' && isxdigit((unsigned char)p[1]))) {
        char *e;
        o.kind = OT_Const16;
        o.value = strtol(p + 1, &e, p[0] == 'K' ? 10 : 16);
        if (*e) o.err = E_NotSupportOpType;
        return o;
    }
    if ((p[0] == 'P' || p[0] == 'I') && isdigit((unsigned char)p[1])) {
        o.kind = *p++ == 'P' ? OT_LabelP : OT_LabelI;
        o.err = read_number(&p, &o.value);
        if (!o.err && *p) o.err = E_NotSupportOpType;
        return o;
    }
    o.kind = OT_Object;
    if ((o.err = parse_register(&p, &o))) return o;
    if (*p == '[') {
        Operand idx;
        memset(&idx, 0, sizeof idx);
        p++;
        o.kind = OT_Shift;
        if ((o.err = parse_register(&p, &idx))) return o;
        if (*p++ != ']') { o.err = E_BracketNotMatch; return o; }
        if (idx.regtype != RT_D) { o.err = E_OffTypeErr; return o; }
        o.offset = idx.no;    /* the address of the index register (D starts at 0) */
    }
    if (*p == '.') {
        long b;
        p++;
        if (o.bitreg) { o.err = E_NotSupportBitOfWord; return o; }
        if ((o.err = read_number(&p, &b))) return o;
        if (b > 15) { o.err = E_BitRangeErr; return o; }
        o.kind = o.kind == OT_Shift ? OT_ShiftBitOfWord : OT_BitOfWord;
        o.bit = (int)b;
    }
    if (*p) o.err = E_NotSupportOpType;
    return o;
}

static int has(const uint8_t *list, int v)
{
    for (int i = 0; i < 30 && list[i]; i++) if (list[i] == v) return 1;
    return 0;
}

/* whether the operand fits what the instruction allows there (Operand_InfoStruct) */
static int check_operand(const Operand *o, const OperandInfo *d)
{
    if (o->err) return o->err;
    if (o->kind == OT_LabelP || o->kind == OT_LabelI)
        return d->LabelType == (o->kind == OT_LabelP ? OT_LabelP : OT_LabelI) ? E_OK : E_OpBanLabel;
    if (o->kind == OT_Const16) {
        if (!d->ConstantType || d->BitNotWord) return E_OpBanConstant;
        if (d->WordNotDWord ? (o->value < -32768 || o->value > 65535) : (o->value < -2147483648L || o->value > 4294967295L))
            return E_ConstantRangeOver;
        return has(d->Object.OperandType, OT_Const16) || has(d->Object.OperandType, OT_Const32) ? E_OK : E_NotSupportOpType;
    }
    if (!has(d->Object.OperandType, o->kind)) return o->kind == OT_Shift ? E_NotSupportOffWordEleType : E_NotSupportOpType;
    if (o->bitreg) return has(d->Object.BitObjType, o->obj) ? E_OK : E_NotSupportBitEleType;
    int bit_of_word = o->kind == OT_BitOfWord || o->kind == OT_ShiftBitOfWord;
    if (d->BitNotWord && !bit_of_word) return E_NotSupportWordEleType;
    if (!d->BitNotWord && bit_of_word) return E_NotSupportBitOfWord;
    return has(d->Object.WordObjType, o->obj) ? E_OK : E_NotSupportWordEleType;
}

/* NodeOperandTypeEnum of a parsed operand */
static int operand_type(const Operand *o, const OperandInfo *d)
{
    switch (o->kind) {
    case OT_Const16: return d && !d->BitNotWord && !d->WordNotDWord ? NO_K32 : NO_K16;
    case OT_Shift: return o->bitreg ? NO_ShiftBitReg : NO_ShiftWordReg;
    case OT_BitOfWord: return NO_BitofWordReg;
    case OT_ShiftBitOfWord: return NO_BitofShiftWordReg;
    case OT_LabelP: case OT_LabelI: return NO_LabelKind;
    default: return o->bitreg ? NO_BitReg : NO_WordReg;
    }
}

static int node_type(const DllInstInfo *d)
{
    static const uint8_t inputs[] = { [IN_NormalON] = ND_INML, [IN_NormalOFF] = ND_INOT, [IN_Equal] = ND_EQ_Left,
        [IN_NotEqual] = ND_NEQ_Left, [IN_Little] = ND_NGE_Left, [IN_Great] = ND_G_Left, [IN_GreatEqual] = ND_GE_Left,
        [IN_LittleEqual] = ND_LE_Left, [IN_UpPulse] = ND_UpPulse, [IN_DownPulse] = ND_DownPulse,
        [IN_DWEqual] = 33, [IN_DWNotEqual] = 37, [IN_DWLittle] = 39, [IN_DWGreat] = 41, [IN_DWGreatEqual] = 35,
        [IN_DWLittleEqual] = 43 };
    if (d->InstType == IT_Label) return ND_LABEL;
    if (d->InstType == IT_Descrip) return ND_COMMENT;
    if (d->InstType == IT_Input && d->InputType > 0 && d->InputType < (int)sizeof inputs && inputs[d->InputType])
        return inputs[d->InputType];
    if (d->InstType == IT_Output) {
        if (strncmp(d->UserOperatorStr, "ZRST", 10) == 0) return ND_ZRST_Inst;
        if (d->InputType == IN_SetON) return ND_SET_Inst;
        if (d->InputType == IN_ResetOFF) return ND_RST_Inst;
        if (d->InputType == IN_NormalON) return ND_OUT_Inst;
    }
    return ND_BOX;
}

/* Program steps of an instruction: one for the instruction, one for each operand after the
   first, and one more for each double-word operand. */
static int steps_of(const DllInstInfo *d)
{
    int s = 1 + (d->OperandNum > 1 ? d->OperandNum - 1 : 0);
    for (int i = 0; i < d->OperandNum; i++) if (!d->Operand[i].BitNotWord && !d->Operand[i].WordNotDWord) s++;
    return s;
}

static int token_split(const char *text, char *buf, size_t size, char **tok, int max)
{
    int n = 0;
    snprintf(buf, size, "%s", text);
    for (char *p = buf; *p; p++) *p = toupper((unsigned char)*p);
    for (char *t = strtok(buf, " \t\r\n"); t && n < max; t = strtok(NULL, " \t\r\n")) tok[n++] = t;
    return n;
}

const DllInstInfo *trans_find(const char *name, int cls, int input, int operands)
{
    for (int i = 0; i < trans_inst_count; i++) {
        const DllInstInfo *d = &trans_inst[i];
        if ((name == NULL || strncmp(d->UserOperatorStr, name, 10) == 0) && (cls < 0 || d->OperatorClass == cls)
            && (input < 0 || d->InputType == input) && (operands < 0 || d->OperandNum == operands)) return d;
    }
    return NULL;
}

/* Parses one line into node (cleared first). err is an ErrCodeEnum value; on error the node still
   carries the text so that it can be shown. */
ParseResult trans_parse(const char *text, LadNode *node)
{
    ParseResult r = { E_OK, 0, -1 };
    char buf[1024], *tok[16];
    Operand ops[MAX_OPERANDS];
    memset(node, 0, sizeof *node);
    while (*text == ' ' || *text == '\t') text++;
    if (*text == ';') { node->NodeType = ND_COMMENT; return r; }
    int n = token_split(text, buf, sizeof buf, tok, 16), nops = n - 1;
    if (n == 0) return r;
    node->NodeType = ND_BOX;
    snprintf(node->Operator, sizeof node->Operator, "%s", tok[0]);
    for (int i = 0; i < nops && i < MAX_OPERANDS; i++) snprintf(node->Operand + i * OPERAND_LEN, OPERAND_LEN, "%s", tok[i + 1]);
    if (strlen(tok[0]) > 32) { r.err = E_InstStringLenErr; return r; }
    if (nops > MAX_OPERANDS) { r.err = E_UnwantedOp; return r; }
    for (int i = 0; i < nops && i < MAX_OPERANDS; i++) {
        if (strlen(tok[i + 1]) >= OPERAND_LEN) { r.err = E_NumberLenErr; return r; }
        ops[i] = parse_operand(tok[i + 1]);
    }
    const DllInstInfo *found = NULL;
    int min = 99, max = -1, first_err = 0, block_ops;
    for (int i = 0; i < trans_inst_count && !found; i++) {
        const DllInstInfo *d = &trans_inst[i];
        if (strncmp(d->UserOperatorStr, tok[0], 10) != 0 || strlen(tok[0]) > 10) continue;
        if (d->OperandNum < min) min = d->OperandNum;
        if (d->OperandNum > max) max = d->OperandNum;
        if (d->OperandNum != nops) continue;
        int err = 0;
        for (int j = 0; j < nops && !err; j++) err = check_operand(&ops[j], &d->Operand[j]);
        if (!err) { found = d; r.index = i; }
        else if (!first_err) first_err = err;
    }
    if (!found && max < 0) {
        /* P0.. and I0000.. stand alone as labels; block names parse as boxes */
        const DllInstInfo *label = trans_find(tok[0][0] == 'P' ? "P" : "I", -1, -1, 0);
        if ((tok[0][0] == 'P' || tok[0][0] == 'I') && isdigit((unsigned char)tok[0][1]) && label && label->InstType == IT_Label) {
            if (nops) { r.err = E_UnwantedOp; return r; }
            char *e;
            strtol(tok[0] + 1, &e, 10);
            if (*e) { r.err = E_NoInst; return r; }
            node->NodeType = ND_LABEL;
            node->InstCode = label->OperatorCode;
            r.steps = 1;
            r.index = (int)(label - trans_inst);
            return r;
        }
        const char *block = trans_block_name(tok[0], &block_ops);
        if (block) {
            snprintf(node->Operator, sizeof node->Operator, "%s", block);
            if (nops != block_ops) { r.err = nops < block_ops ? E_LackOp : E_UnwantedOp; return r; }
            for (int j = 0; j < nops; j++) {
                if (ops[j].err) { r.err = ops[j].err; return r; }
                if ((block_ops == 1) != (ops[j].kind == OT_Const16)) { r.err = E_NotSupportOpType; return r; }
                node->Code[j].isWord = !ops[j].bitreg;
                node->Code[j].WordNum = 1;
                node->Code[j].OperandType = (uint8_t)operand_type(&ops[j], NULL);
                node->Code[j].RegType = (uint8_t)ops[j].regtype;
                node->Code[j].RegNo = (uint16_t)(ops[j].kind == OT_Const16 ? ops[j].value : ops[j].no);
            }
            node->OperandCodeNum = (uint8_t)nops;
            node->InstCode = -1;    /* blocks are not in the instruction table */
            r.steps = 1 + nops;
            return r;
        }
        r.err = E_NoInst;
        return r;
    }
    if (!found) { r.err = first_err ? first_err : nops < min ? E_LackOp : E_UnwantedOp; return r; }
    node->NodeType = (uint8_t)node_type(found);
    node->InstCode = (int16_t)found->OperatorCode;
    node->OperandCodeNum = (uint8_t)nops;
    for (int j = 0; j < nops; j++) {
        const OperandInfo *d = &found->Operand[j];
        OperandCode *c = &node->Code[j];
        c->isWord = !d->BitNotWord;
        c->WordNum = !d->BitNotWord && !d->WordNotDWord ? 2 : 1;
        c->OperandType = (uint8_t)operand_type(&ops[j], d);
        c->RegType = (uint8_t)ops[j].regtype;
        c->RegNo = (uint16_t)(ops[j].kind == OT_Const16 || ops[j].kind >= OT_LabelP ? ops[j].value : ops[j].no);
        c->OffsetNo = (uint16_t)ops[j].offset;
        c->BitOffset = (uint8_t)ops[j].bit;
    }
    r.steps = steps_of(found);
    return r;
}

int Analog1Cmd(const char *list, LadNode *pNode)
{
    ParseResult r = trans_parse(list ? list : "", pNode);
    pNode->NodeInfo = (uint16_t)r.err;
    pNode->Step = (uint8_t)(r.err ? 0 : r.steps);
    return r.err ? 0 : r.steps;
}

/* The line comes back in place (VBByRefStr keeps its length): letters of an instruction upper
   case. A comment is left as it is, cut to whole characters within as many bytes as it has
   characters, since that is all Mono reads back. */
int OneCmd2Obj(char *list, int *Info)
{
    LadNode node;
    ParseResult r = trans_parse(list, &node);
    *Info = r.err;
    size_t chars = 0, len = strlen(list), i;
    for (i = 0; i < len; i++) if (((unsigned char)list[i] & 0xC0) != 0x80) chars++;
    if (chars < len) {
        for (i = 0; i < chars; i++) if (((unsigned char)list[i] & 0xC0) != 0x80) {
            size_t l = (unsigned char)list[i] >= 0xF0 ? 4 : (unsigned char)list[i] >= 0xE0 ? 3 : (unsigned char)list[i] >= 0xC0 ? 2 : 1;
            if (i + l > chars) break;
        }
        memset(list + i, ' ', chars - i);
    } else if (!r.err && node.NodeType != ND_COMMENT)
        for (char *p = list; *p; p++) *p = toupper((unsigned char)*p);
    return r.err ? 0 : r.steps;
}

/* 0 when the instruction may be used in the main program (InstCondition 0) or in a sequence
   block (1), as its InstPermit says: 2 main forbidden, 3 block forbidden, 4 both. */
int CheckInstIsPermit(const char *list, uint8_t InstCondition)
{
    LadNode node;
    ParseResult r = trans_parse(list, &node);
    if (r.err) return r.err;
    if (r.index < 0) return 0;
    int permit = trans_inst[r.index].InstPermit;
    return permit == 4 || (permit == 2 && InstCondition == 0) || (permit == 3 && InstCondition == 1);
}

/* One operand as the monitor and the register dialogs read it (DllFunc.GetOperandCodeType):
   OperandType 1 constant, 4 register, 5 indexed register, 6 bit of a word, 8 bit of an indexed
   word, 10/11 label. */
int MonOpChk(const uint8_t *OperandBuf, uint8_t *OperandType, uint8_t *RegType, uint16_t *RegNum, uint16_t *OffsetNum, uint8_t *BitOffset)
{
    Operand o = parse_operand((const char *)OperandBuf);
    *OperandType = (uint8_t)o.kind;
    *RegType = (uint8_t)o.regtype;
    *RegNum = (uint16_t)(o.kind == OT_Const16 || o.kind >= OT_LabelP ? o.value : o.no);
    *OffsetNum = (uint16_t)o.offset;
    *BitOffset = (uint8_t)o.bit;
    return *OperandBuf ? o.err : E_FirstLetterErr;
}
