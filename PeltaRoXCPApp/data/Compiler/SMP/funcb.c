/* Support that the C function blocks are linked with. The PLC stand-in runs none of their code,
   so there is none here. */
