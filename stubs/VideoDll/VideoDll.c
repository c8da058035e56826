/*
 * Stand-in for VideoDll, the Windows library that Common.videHelper calls, built as
 * libVideoDll.so. DecodeOfflineFile, Decipher and RIsDisabledComputer are the licence
 * check: they refuse every time, and nothing is ever unlocked. RemoveOfflineFile
 * removes the unlocked copy (plugins\sodb\libaccess_smb.dll under the folder it is
 * given). GetHardwareInfo and GetMacAddress answer from this machine.
 */
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* copies at most len-1 characters and ends them with 0, as the caller reads up to a 0 */
static int copy_out(unsigned char *value, int len, const char *text)
{
    int n = 0;
    for (; text[n] && text[n] != '\n' && n < len - 1; n++)
        value[n] = (unsigned char)text[n];
    value[n] = 0;
    return n > 0;
}

int GetHardwareInfo(unsigned char *value, int len)
{
    char id[64] = "";
    FILE *f = fopen("/etc/machine-id", "r");
    if (!f)
        return 0;
    if (!fgets(id, sizeof id, f))
        id[0] = 0;
    fclose(f);
    return copy_out(value, len, id);
}

int GetMacAddress(unsigned char *value, int len)
{
    char mac[32], hex[32], path[300];
    int found = 0;
    DIR *d = opendir("/sys/class/net");
    struct dirent *e;
    if (!d)
        return 0;
    while (!found && (e = readdir(d)) != NULL) {
        FILE *f;
        if (e->d_name[0] == '.' || strcmp(e->d_name, "lo") == 0)
            continue;
        snprintf(path, sizeof path, "/sys/class/net/%s/address", e->d_name);
        f = fopen(path, "r");
        if (!f)
            continue;
        if (fgets(mac, sizeof mac, f) && strcmp(mac, "00:00:00:00:00:00\n") != 0) {
            int i, n = 0;
            for (i = 0; mac[i] && mac[i] != '\n'; i++)
                if (mac[i] != ':')
                    hex[n++] = mac[i];
            hex[n] = 0;
            found = copy_out(value, len, hex);
        }
        fclose(f);
    }
    closedir(d);
    return found;
}

int DecodeOfflineFile(const void *filePath, const void *outputPath, const char *md5, const char *code, int type)
{
    return -1;
}

int Decipher(const void *filePath, const void *outputPath, const char *key, int md5Length, int type)
{
    return -1;
}

int RIsDisabledComputer(const char *loginname, const char *other, const char *hardisk)
{
    return 1;
}

/* the path comes as UTF-16 without a terminator of its own: read up to a control unit */
void RemoveOfflineFile(const unsigned short *filePath)
{
    char path[4096];
    struct stat st;
    int n = 0;
    for (; filePath[n] >= 0x20 && n < 3000; n++)
        path[n] = filePath[n] == '\\' ? '/' : (char)filePath[n];
    path[n] = 0;
    if (stat(path, &st) == 0 && S_ISDIR(st.st_mode))
        strcat(path, n && path[n - 1] == '/' ? "plugins/sodb/libaccess_smb.dll" : "/plugins/sodb/libaccess_smb.dll");
    unlink(path);
}
