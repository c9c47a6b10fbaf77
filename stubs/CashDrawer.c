/* A plain stand-in for CashDrawer.dll, the PS3100's cash drawer driver, for
   machines without the device. The drawers are files: drawer N is open while
   the file drawerN.open exists in the folder named by CASHDRAWER_DIR (the
   current folder where it is unset); deleting that file closes the drawer. */
#include <stdio.h>
#include <stdlib.h>

static const char *dir;

static void drawer_file(char *path, size_t size, int drawer)
{
  snprintf(path, size, "%s/drawer%d.open", dir, drawer);
}

void Initial_CashDrawer(void)
{
  dir = getenv("CASHDRAWER_DIR");
  if (dir == NULL || *dir == '\0')
    dir = ".";
}

/* num_drawer counts from 0: 0 opens drawer 1, 1 opens drawer 2 */
int fnPxCashDrawerOpen(short num_drawer)
{
  char path[4096];
  FILE *f;

  if (dir == NULL)
    return 0;
  drawer_file(path, sizeof path, num_drawer + 1);
  f = fopen(path, "w");
  if (f == NULL)
    return 0;
  fclose(f);
  return 1;
}

/* num_drawer counts from 1; returns 1 while the drawer is closed */
int fnPxGetCashDrawerStatus(short num_drawer)
{
  char path[4096];
  FILE *f;

  if (dir == NULL)
    return 0;
  drawer_file(path, sizeof path, num_drawer);
  f = fopen(path, "r");
  if (f == NULL)
    return 1;
  fclose(f);
  return 0;
}
