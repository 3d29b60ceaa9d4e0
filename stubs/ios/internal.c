/* Stand-in for the iOS native code that the iOS bridge (GoogleAdmobView, iOSTools) calls through
   [DllImport("__Internal")]. Not the real AdMob or UIDevice code: the banner calls print its state,
   the model comes from this machine (uname) and the language from LANG. Built into lib__Internal.so
   by stubs/Stubs.csproj. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/utsname.h>

/* .NET frees a returned string with free(), as the iOS marshaller does, so each answer is a copy. */
static char *copy(const char *s) {
    char *r = malloc(strlen(s) + 1);
    strcpy(r, s);
    return r;
}

void _showAdMob(void) { printf("[ios] admob banner shown\n"); fflush(stdout); }

void _hideAdMob(void) { printf("[ios] admob banner hidden\n"); fflush(stdout); }

char *_getModel(void) {
    struct utsname u;
    if (uname(&u) != 0) return copy("unknown");
    return copy(u.machine);
}

char *_getLanguage(void) {
    const char *lang = getenv("LANG");
    char buf[16];
    size_t n = 0;
    if (lang == NULL || *lang == '\0') lang = "en";
    while (lang[n] != '\0' && lang[n] != '_' && lang[n] != '.' && n < sizeof buf - 1) { buf[n] = lang[n]; n++; }
    buf[n] = '\0';
    return copy(buf);
}
