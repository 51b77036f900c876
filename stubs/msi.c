/* Stand-in for msi.dll of Windows Installer, built to libmsi.so beside TALLEVIO.exe: the two calls
 * that TALLEVIO makes, answered from the products that the Windows Installer stand-in
 * (WindowsInstaller.cs) lists in $MONO_REGISTRY_PATH/WindowsInstaller/{code}, each a file holding the
 * product's install folder. The component that TALLEVIO asks about is the product's own code.
 * Strings are UTF-16, as CharSet.Unicode passes them. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define ERROR_UNKNOWN_COMPONENT 1607
#define INSTALLSTATE_UNKNOWN (-1)
#define INSTALLSTATE_LOCAL 3

/* Reads the install folder of the product whose code is component; 0 when it is not installed. */
static int install_folder(const uint16_t *component, char *folder, size_t size)
{
    char path[4096];
    const char *store = getenv("MONO_REGISTRY_PATH");
    size_t n = (size_t)snprintf(path, sizeof path, "%s/WindowsInstaller/", store ? store : ".");
    while (*component && n < sizeof path - 1)
        path[n++] = (char)*component++;
    path[n] = 0;
    FILE *file = fopen(path, "rb");
    if (!file)
        return 0;
    n = fread(folder, 1, size - 1, file);
    fclose(file);
    folder[n] = 0;
    return 1;
}

int MsiGetProductCodeW(const uint16_t *component, uint16_t *product)
{
    char folder[4096];
    if (!install_folder(component, folder, sizeof folder))
        return ERROR_UNKNOWN_COMPONENT;
    int i = 0;
    for (; component[i] && i < 38; i++)
        product[i] = component[i];
    product[i] = 0;
    return 0;
}

int MsiGetComponentPathW(const uint16_t *product, const uint16_t *component, uint16_t *path, uint32_t *size)
{
    char folder[4096];
    (void)product;
    if (!install_folder(component, folder, sizeof folder))
        return INSTALLSTATE_UNKNOWN;
    /* UTF-8 to UTF-16, for the characters of the basic plane */
    uint32_t n = 0;
    for (const unsigned char *c = (const unsigned char *)folder; *c && n + 1 < *size; n++) {
        if (*c < 0x80)
            path[n] = *c++;
        else if (*c < 0xE0)
            path[n] = (uint16_t)(((c[0] & 0x1F) << 6) | (c[1] & 0x3F)), c += 2;
        else
            path[n] = (uint16_t)(((c[0] & 0x0F) << 12) | ((c[1] & 0x3F) << 6) | (c[2] & 0x3F)), c += 3;
    }
    path[n] = 0;
    *size = n;
    return INSTALLSTATE_LOCAL;
}
