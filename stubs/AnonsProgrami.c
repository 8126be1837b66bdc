/* Stand-in for the kiosk's programs AnonsYonetim and AnonsTerminali: it does nothing and runs until
   it is killed. Mono names a process after its executable file, so d-surucu.sh builds it as
   AnonsYonetim.exe and AnonsTerminali.exe. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}
