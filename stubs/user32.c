/* Stand-in for Windows' User32 BlockInput, which Linux does not have: it keeps the
   state that it is asked for and tells on standard error each time that state changes. */
#include <stdio.h>

static int blocked = -1;

int BlockInput(int block)
{
    block = block != 0;
    if (block != blocked)
    {
        blocked = block;
        fprintf(stderr, block ? "input blocked\n" : "input released\n");
    }
    return 1;
}
