/* Stand-in for _fpreset of the Microsoft C runtime msvcr70.dll: resets the floating-point environment. */
#include <fenv.h>

int _fpreset(void)
{
    fesetenv(FE_DFL_ENV);
    return 0;
}
