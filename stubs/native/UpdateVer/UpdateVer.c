/* Stand-in for UpdateVer, the library that reads project files of the old single-PLC format
   (PLC.OpenOldFile, Lad.Update25VerToCurLadNodes), which can't be had: built by the program's
   build as libUpdateVer.so. It reads no file: OpenFile and OtherProcess refuse every file, so
   Open reports the old format as one it can't open, and each reader gives back nothing (no
   rows, no comments, no initial values, no free monitor entries; strings and flags are left as
   the caller passed them). */

int OpenFile(const char *path, char **serialPath, char **hardwarePath, char **modelPath) { return -1; }
int OtherProcess(void) { return -1; }
void CloseFile(void) { }
void SetIndexFirst(void) { }
void GetPassword(char **psw) { }
void GetSerialNo_ModelNo(int *serialNo, int *modelNo) { }
void GetBDConfig(int *bd) { }
void IsLadder(int *ladder) { }
void GetInstList(char **list) { }
void GetRowsCount(int *rows) { *rows = 0; }
void GetLadNodes(void *nodes) { }
int GetRegComment(const char *regName, int *index, char **comment) { return -1; }
void GetInitRegData1(const char *regName, int *start, int *len) { *len = 0; }
void GetInitRegData2(const char *regName, short *data) { }
void GetFreeRegMoniVal(char **regName, unsigned char *viewMode, unsigned char *moniMode) { }
