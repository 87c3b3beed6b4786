/*
 * Stand-in for the product's native RENNOTIA.Security.dll, which is not in the tree (Linux only; Windows loads the
 * real library). It holds none of that library's values: the role tokens, the DES key and IV that the local database
 * stores passwords with, and the configuration key are this stand-in's own. D() is this stand-in's own key
 * (5374616E64496E31), DES-CBC encrypted with C() as key and B() as IV and Base64 encoded, as
 * MyEncrypt.DecryptDesCPC(D(), B(), C()) reads it. Exports as MySecurity declares them: Cdecl, ANSI char*.
 */
#include <stdio.h>

static char token[32];

const char *A(int role)
{
    snprintf(token, sizeof token, "standin-token-%d", role);
    return token;
}

const char *B(void) { return "st4ndIv0"; }

const char *C(void) { return "st4ndKy0"; }

const char *D(void) { return "gPJuRaP1/UjTuo1rh+SDZ+2wZOWXEphG"; }
