/* Stand-in for Windows' shell32.dll, built into libshell32.so beside the program where the OS is not Windows:
   IsUserAnAdmin answers whether the user is root, as Windows answers whether the user is an administrator. */
#include <unistd.h>

int IsUserAnAdmin(void)
{
    return geteuid() == 0;
}
