/* Stand-in for the Windows programs that MainForm's jobs start and watch
   (ePass token service, signature server, browsers, AnyDesk): it only waits until it is killed. */
#include <unistd.h>
int main(void) { for (;;) pause(); }
