/* Stand-in for the licence calls of CxImageFrame.dll: it always refuses (never registered, every key
 * check fails) and counts a 30-day trial from the day it first answered, kept in $HOME/.cximageframe_first_use. */
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define TRIAL_DAYS_TOTAL 30

/* Never registered. */
int IsRegisteredFunction(void)
{
    return 0;
}

/* No key is valid. */
int IsValidKeyFunction(const char *Key)
{
    return 0;
}

/* No key is accepted: 6, the failure code of CheckKeyFunction_; the out strings stay as given. */
int CheckKeyFunction(const char *Key1, const char *Name1, char **m_out1, char **m_out2)
{
    return 6;
}

/* No key is accepted: 8, the failure code of CheckKeyAndDecryptFunction_. */
int CheckKeyAndDecryptFunction(const char *Key1, const char *Name1)
{
    return 8;
}

/* There is no registration to tell of: key and name stay as given. */
int GetRegistrationInformationFunction(char **m_Key, char **m_Name)
{
    return 0;
}

int GetRegistrationCode(void)
{
    return 0;
}

/* Registers nothing. */
int regprogforgiveawayoftheday(void)
{
    return 0;
}

/* Days since 1970-01-01 of a calendar date. */
static long day_number(int year, int mon, int mday)
{
    struct tm t = {0};
    t.tm_year = year - 1900;
    t.tm_mon = mon - 1;
    t.tm_mday = mday;
    return (long)(timegm(&t) / 86400);
}

/* Total = 30; Left = 30 minus the whole days since the first call (its date is kept in
 * $HOME/.cximageframe_first_use, written on the first call), never below 0. Returns 1. */
int GetTrialDaysFunction(int *Total, int *Left)
{
    time_t now = time(NULL);
    struct tm today;
    localtime_r(&now, &today);
    long today_day = day_number(today.tm_year + 1900, today.tm_mon + 1, today.tm_mday), first_day = today_day;

    const char *home = getenv("HOME");
    if (!home || !*home) {
        struct passwd *pw = getpwuid(getuid());
        home = pw ? pw->pw_dir : ".";
    }
    char path[4096];
    snprintf(path, sizeof path, "%s/.cximageframe_first_use", home);

    int y, m, d, known = 0;
    FILE *f = fopen(path, "r");
    if (f) {
        known = fscanf(f, "%d-%d-%d", &y, &m, &d) == 3;
        fclose(f);
    }
    if (known) {
        first_day = day_number(y, m, d);
    } else if ((f = fopen(path, "w")) != NULL) {
        fprintf(f, "%04d-%02d-%02d\n", today.tm_year + 1900, today.tm_mon + 1, today.tm_mday);
        fclose(f);
    }

    long used = today_day - first_day;
    if (used < 0)
        used = 0;
    long left = TRIAL_DAYS_TOTAL - used;
    if (left < 0)
        left = 0;
    if (Total)
        *Total = TRIAL_DAYS_TOTAL;
    if (Left)
        *Left = (int)left;
    return 1;
}
