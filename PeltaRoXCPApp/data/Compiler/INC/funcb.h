/* Header of the C function blocks (PreProcess puts #include "funcb.h" before each one): the types
   of a block, called as void NAME(WORD W, BIT B) on its word and bit areas, and its bit access. */
#ifndef FUNCB_H
#define FUNCB_H
typedef signed char INT8S;
typedef unsigned char INT8U;
typedef short INT16S;
typedef unsigned short INT16U;
typedef long INT32S;
typedef unsigned long INT32U;
typedef INT16U BIT;
#include "worddefine.h"
INT8U MBSReadBit(BIT Bit);
void MBSWriteBit(BIT Bit, INT8U Value);
#endif
