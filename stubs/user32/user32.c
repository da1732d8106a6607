/* Stand-in for user32.dll's SetWindowLong: Mono has no user32. Built into libuser32.so.
   Keeps each window's value per index and returns the previous one (0 the first time). */
#include <stdint.h>
#include <stdlib.h>

struct TWindowLong {
    intptr_t hWnd;
    int nIndex;
    int Value;
    struct TWindowLong *Next;
};

static struct TWindowLong *fValues = NULL;

int SetWindowLong(intptr_t hWnd, int nIndex, int dwNewLong)
{
    struct TWindowLong *P;
    int Prev;
    for (P = fValues; P != NULL; P = P->Next)
        if (P->hWnd == hWnd && P->nIndex == nIndex) break;
    if (P == NULL) {
        P = calloc(1, sizeof(*P));
        if (P == NULL) return 0;
        P->hWnd = hWnd;
        P->nIndex = nIndex;
        P->Next = fValues;
        fValues = P;
    }
    Prev = P->Value;
    P->Value = dwNewLong;
    return Prev;
}
