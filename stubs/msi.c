/* Stand-in for msi.dll of Windows Installer, built to libmsi.so beside TALLEVIO.exe: the call that
 * TALLEVIO makes, answered from the products that the Windows Installer stand-in
 * (WindowsInstaller.cs) lists in $MONO_REGISTRY_PATH/WindowsInstaller/{code}, each a file holding the
 * product's install folder. Strings are UTF-16, as CharSet.Unicode passes them. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define ERROR_MORE_DATA 234
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608

/* Reads the install folder of the product; 0 when it is not installed. */
static int install_folder(const uint16_t *product, char *folder, size_t size)
{
    char path[4096];
    const char *store = getenv("MONO_REGISTRY_PATH");
    size_t n = (size_t)snprintf(path, sizeof path, "%s/WindowsInstaller/", store ? store : ".");
    while (*product && n < sizeof path - 1)
        path[n++] = (char)*product++;
    path[n] = 0;
    FILE *file = fopen(path, "rb");
    if (!file)
        return 0;
    n = fread(folder, 1, size - 1, file);
    fclose(file);
    folder[n] = 0;
    return 1;
}

/* The one property kept: InstallLocation. */
int MsiGetProductInfoW(const uint16_t *product, const uint16_t *property, uint16_t *value, uint32_t *size)
{
    static const char name[] = "InstallLocation";
    char folder[4096];
    for (int i = 0; name[i] || property[i]; i++)
        if (property[i] != (uint16_t)name[i])
            return ERROR_UNKNOWN_PROPERTY;
    if (!install_folder(product, folder, sizeof folder))
        return ERROR_UNKNOWN_PRODUCT;
    /* UTF-8 to UTF-16, for the characters of the basic plane */
    uint32_t n = 0;
    const unsigned char *c = (const unsigned char *)folder;
    for (; *c && n + 1 < *size; n++) {
        if (*c < 0x80)
            value[n] = *c++;
        else if (*c < 0xE0)
            value[n] = (uint16_t)(((c[0] & 0x1F) << 6) | (c[1] & 0x3F)), c += 2;
        else
            value[n] = (uint16_t)(((c[0] & 0x0F) << 12) | ((c[1] & 0x3F) << 6) | (c[2] & 0x3F)), c += 3;
    }
    value[n] = 0;
    *size = n;
    return *c ? ERROR_MORE_DATA : 0;
}
