/* Table of the project's C function blocks, linked into each download: {ID, entry} of each block,
   from useFuncbInst.c that the program writes before it links (Link.cs). */
#include "funcb.h"
#include "useFuncbInst.h"

const struct { INT16U ID; INT32U Entry; } instruction_table[] = {
#include "useFuncbInst.c"
};
