/* Stand-in for the PLC compiler library "trans" (see trans.c): the memory layouts the program
   marshals (XCPLC.cs, DllFunc.cs, InstructionHelp.cs) and what the files of this folder share. */
#ifndef TRANS_H
#define TRANS_H
#include <stddef.h>
#include <stdint.h>

/* InstructionHelp.Object_InfoStruct / Operand_InfoStruct / Dll_InstInfoStruct / Dll_InstCodeStrStruct */
#pragma pack(push, 1)
typedef struct { uint8_t OperandType[30], BitObjType[30], WordObjType[30]; } ObjectInfo;
typedef struct { uint8_t BitNotWord, WordNotDWord, ConstantType; ObjectInfo Object; uint8_t LabelType; } OperandInfo;
#pragma pack(pop)
typedef struct {
    uint16_t OperatorCode;
    char UserOperatorStr[10];
    int32_t OperatorClass, InstType, InputType, TriggerType;
    uint8_t ConditionNum, OperandNum;
    OperandInfo Operand[7];
    uint8_t TGPos;
    int32_t InstPermit;
} DllInstInfo;
typedef struct { char InstStr[30]; uint16_t InstCodeNo; } DllInstCodeStr;

/* OperandCodeType (OperandCodeDetailType inside) and LadNode, as Mono lays them out */
typedef struct { uint8_t isWord, WordNum, OperandType, RegType; uint16_t RegNo, OffsetNo; uint8_t BitOffset; } OperandCode;
#define MAX_OPERANDS 7
#define OPERAND_LEN 40
typedef struct {
    uint8_t NodeType, ConnectLineType, Step;
    uint16_t NodeInfo;
    char Operator[33];
    char Operand[MAX_OPERANDS * OPERAND_LEN];
    int16_t InstCode;
    uint8_t OperandCodeNum;
    OperandCode Code[MAX_OPERANDS];
    char Comment[129];
    void *obj;
} LadNode;
_Static_assert(sizeof(DllInstInfo) == 696 && offsetof(DllInstInfo, Operand) == 30 && offsetof(DllInstInfo, InstPermit) == 692, "Dll_InstInfoStruct");
_Static_assert(sizeof(OperandCode) == 10, "OperandCodeType");
_Static_assert(sizeof(LadNode) == 536 && offsetof(LadNode, Operand) == 39 && offsetof(LadNode, InstCode) == 320
               && offsetof(LadNode, Code) == 324 && offsetof(LadNode, Comment) == 394, "LadNode");

/* InstructionHelp enums */
enum { OC_None, OC_LD, OC_AND, OC_OR, OC_ANDLD, OC_ORLD, OC_MCS, OC_MCR, OC_Other, OC_Out };
enum { IT_None, IT_Input, IT_Output, IT_Label, IT_Descrip };
enum { IN_None, IN_NormalON, IN_NormalOFF, IN_Equal, IN_NotEqual, IN_Little, IN_Great, IN_GreatEqual, IN_LittleEqual,
       IN_DirectON, IN_DirectOFF, IN_UpPulse, IN_DownPulse, IN_DWEqual, IN_DWNotEqual, IN_DWLittle, IN_DWGreat,
       IN_DWGreatEqual, IN_DWLittleEqual, IN_SetON, IN_ResetOFF };
enum { OT_Const16 = 1, OT_Const32, OT_Float, OT_Object, OT_Shift, OT_BitOfWord, OT_WordByBit, OT_ShiftBitOfWord, OT_LabelP = 10, OT_LabelI };
enum { RO_X = 1, RO_Y, RO_M, RO_S, RO_T, RO_C, RO_SM = 9, RO_D, RO_FD, RO_TD, RO_CD, RO_SD = 16, RO_SFD, RO_ED = 24 };
/* NodeTypeEnum (SerializeClass.cs) */
enum { ND_NONE, ND_LIN, ND_INML, ND_INOT, ND_EQ_Left, ND_EQ_Right, ND_GE_Left, ND_GE_Right, ND_NEQ_Left, ND_NEQ_Right,
       ND_NGE_Left, ND_NGE_Right, ND_LABEL = 14, ND_BOX = 21, ND_OUT_Inst, ND_SET_Inst, ND_RST_Inst, ND_COMMENT,
       ND_G_Left, ND_G_Right, ND_LE_Left, ND_LE_Right, ND_UpPulse, ND_DownPulse, ND_OUTD_Inst, ND_ZRST_Inst = 55 };
/* ConnectLineTypeEnum: the vertical line at the left edge of a cell, upper and lower half */
enum { CL_UP = 1, CL_DOWN = 2 };
/* NodeOperandTypeEnum */
enum { NO_None, NO_K16, NO_K32, NO_F32, NO_BitReg, NO_WordReg, NO_ShiftBitReg, NO_ShiftWordReg, NO_BitofWordReg,
       NO_WordRegbyBit, NO_BitofShiftWordReg, NO_WordRegbyShiftBit, NO_LabelKind };
/* InternalRegTypeEnum */
enum { RT_X = 1, RT_Y, RT_M, RT_S, RT_T, RT_C, RT_SM, RT_D, RT_FD, RT_TD, RT_CD, RT_SD, RT_SFD, RT_ED };
/* ErrCodeEnum values used here */
enum { E_OK = 0, E_NoInst = 100, E_InstPosErr = 101, E_LackOp = 104, E_UnwantedOp = 107, E_NumberLenErr = 108,
       E_InstStringLenErr = 109, E_OffTypeErr = 111, E_BitRangeErr = 130, E_OpBanConstant = 125, E_OpBanLabel = 127,
       E_EleNotExist = 128, E_FirstLetterErr = 131, E_NotSupportBitEleType = 152, E_NotSupportWordEleType = 153,
       E_NotSupportOffWordEleType = 155, E_NotSupportBitOfWord = 156, E_BracketNotMatch = 162, E_NotSupportOpType = 163,
       E_ConstantRangeOver = 164, E_EleNoNumber = 171, E_NumOverSpecRange = 173, E_XYNotOctLetter = 186,
       E_ReadIniFile = 190, E_RowNodesLarge12 = 212, E_NotConnectWithRightMasterLine = 214, E_NodeErr = 215,
       E_LeftNotConnect = 218, E_NodeAlone = 233, E_LinkLogicError = 234, E_App_File_Folder = 1002, E_RowCountMax = 1043 };

/* trans.c: the loaded instruction table, the model's register sections, the names of blocks */
extern DllInstInfo *trans_inst;
extern int trans_inst_count;
int trans_reg_in_range(int regtype, int user_no, int *real_no);
const char *trans_block_name(const char *name, int *operands);

/* inst.c: one instruction line parsed into a node */
typedef struct { int err, steps, index; } ParseResult;
ParseResult trans_parse(const char *text, LadNode *node);
const DllInstInfo *trans_find(const char *name, int cls, int input, int operands);

/* ladlist.c */
#define LAD_COLS 12

/* code.c: the program the library holds, an instruction list (blocks.c puts the configuration
   blocks' lists in it) */
extern char *program;
extern size_t program_len;
void set_program(const char *text, size_t n);
/* a whole file, with a 0 after it (NULL when missing); the next line of a text, without its
   line end and surrounding blanks (0 at the end) */
uint8_t *read_all(const char *path, size_t *len);
int next_line(const char **p, char *line, size_t size);
#endif
