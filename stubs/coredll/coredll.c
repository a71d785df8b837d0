/*
 * Stand-in for coredll.dll, Windows CE's system library, which this machine does not have.
 * It holds the one function CEApp003 calls, PlaySound. There is no sound device here, so it
 * plays to none: it checks that the named file is a RIFF/WAVE file, keeps whether a sound is
 * looping, stops it on a null name, and says on standard error what each call does.
 * Built into libcoredll.so beside the program, where Mono finds it for "coredll.dll".
 */
#include <stdio.h>
#include <string.h>

#define SND_LOOP 0x8

static int looping;

int PlaySound(const char *name, void *hmod, unsigned int flags)
{
    char head[12];
    FILE *file;
    int wave;

    if (name == NULL) {
        fprintf(stderr, "PlaySound: stops%s\n", looping ? " the loop" : "");
        looping = 0;
        return 1;
    }
    file = fopen(name, "rb");
    wave = file != NULL && fread(head, 1, sizeof head, file) == sizeof head
        && memcmp(head, "RIFF", 4) == 0 && memcmp(head + 8, "WAVE", 4) == 0;
    if (file != NULL)
        fclose(file);
    if (!wave) {
        fprintf(stderr, "PlaySound: refuses %s: not a readable RIFF/WAVE file\n", name);
        return 0;
    }
    looping = (flags & SND_LOOP) != 0;
    fprintf(stderr, "PlaySound: %s %s\n", looping ? "loops" : "plays once", name);
    return 1;
}
