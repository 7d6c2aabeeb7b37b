/* Stand-in for the Windows programs that MainForm's reset jobs restart and watch
   (ePass token service, signature server, browsers): it only waits until it is killed. */
#include <unistd.h>
int main(void) { for (;;) pause(); }
