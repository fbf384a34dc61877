/*
 * Stand-in for shell32.dll: SHGetSpecialFolderPath writes ROOT/<folder id>, ROOT being the
 * environment variable SHELL_FOLDERS, else the home folder.
 */
#include <stdio.h>
#include <stdlib.h>

int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
    const char *root = getenv("SHELL_FOLDERS");
    snprintf(path, 260, "%s/%d", root ? root : getenv("HOME"), folder);
    return 1;
}
