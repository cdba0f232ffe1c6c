/* Stand-in for the five kernel32 private-profile calls IniClass makes (Mono has no kernel32):
   built by the program's build as libkernel32.so. Filled in by the issue titled "[start]". */
