/* Entries of the system function blocks a download uses, one -D<name> each from the system
   function block list. The compiler library stand-in lists none, so there are none here. */
