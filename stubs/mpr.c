/* A plain stand-in for the Windows networking API (mpr.dll), which cannot be had here: only the
 * WNetOpenEnum, WNetEnumResource and WNetCloseEnum that TTSneo.netExtra's ServerEnum calls.
 * The network is read from the text file named by MPR_NETWORK, one share a line as
 * DOMAIN\SERVER\SHARE, and served as Windows lays it out: the top holds one network container,
 * which holds the domains (DOMAIN), each holding its servers (\\SERVER), each holding its disk
 * shares (\\SERVER\SHARE). With no variable or no file the network is empty.
 * Build: gcc -shared -fPIC -o stubs/libmpr.so stubs/mpr.c (Mono finds it as mpr.dll). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
	uint32_t dwScope, dwType, dwDisplayType, dwUsage;
	char *lpLocalName, *lpRemoteName, *lpComment, *lpProvider;
} NETRESOURCE;

enum { NO_ERROR = 0, ERROR_MORE_DATA = 234, ERROR_NO_MORE_ITEMS = 259 };
enum { TYPE_ANY = 0, TYPE_DISK = 1 };
enum { USAGE_CONNECTABLE = 1, USAGE_CONTAINER = 2 };
enum { DISPLAY_DOMAIN = 1, DISPLAY_SERVER = 2, DISPLAY_SHARE = 3, DISPLAY_NETWORK = 6 };

typedef struct { uint32_t display; char *name; } Item;
typedef struct { uint32_t scope; Item *items; uint32_t count, next; } Enum;

/* Adds a child once, however many lines name it. */
static void add(Enum *e, uint32_t display, const char *name)
{
	for (uint32_t i = 0; i < e->count; i++)
		if (e->items[i].display == display && strcmp(e->items[i].name, name) == 0)
			return;
	e->items = realloc(e->items, (e->count + 1) * sizeof(Item));
	e->items[e->count].display = display;
	e->items[e->count++].name = strdup(name);
}

uint32_t WNetOpenEnum(uint32_t scope, uint32_t type, uint32_t usage, NETRESOURCE *parent, void **handle)
{
	Enum *e = calloc(1, sizeof(Enum));
	e->scope = scope;
	*handle = e;
	const char *path = getenv("MPR_NETWORK");
	FILE *f = path ? fopen(path, "r") : NULL;
	if (!f)
		return NO_ERROR;
	char line[1024], name[2100];
	while (fgets(line, sizeof line, f)) {
		line[strcspn(line, "\r\n")] = 0;
		char *server = strchr(line, '\\');
		char *share = server ? strchr(server + 1, '\\') : NULL;
		if (!share)
			continue;
		*server++ = 0;
		*share++ = 0;
		if (!parent) {
			if (usage & USAGE_CONTAINER)
				add(e, DISPLAY_NETWORK, "Network");
		} else if (parent->dwDisplayType == DISPLAY_NETWORK) {
			if (usage & USAGE_CONTAINER)
				add(e, DISPLAY_DOMAIN, line);
		} else if (parent->dwDisplayType == DISPLAY_DOMAIN) {
			snprintf(name, sizeof name, "\\\\%s", server);
			if ((usage & USAGE_CONTAINER) && strcmp(line, parent->lpRemoteName) == 0)
				add(e, DISPLAY_SERVER, name);
		} else if (parent->dwDisplayType == DISPLAY_SERVER) {
			snprintf(name, sizeof name, "\\\\%s", server);
			if ((usage & USAGE_CONNECTABLE) && (type == TYPE_ANY || type == TYPE_DISK) && strcmp(name, parent->lpRemoteName) == 0) {
				snprintf(name, sizeof name, "\\\\%s\\%s", server, share);
				add(e, DISPLAY_SHARE, name);
			}
		}
	}
	fclose(f);
	return NO_ERROR;
}

/* Lays the structures out from the buffer's start and their strings from its end, as Windows does. */
uint32_t WNetEnumResource(void *handle, uint32_t *count, void *buffer, uint32_t *size)
{
	Enum *e = handle;
	if (e->next >= e->count)
		return ERROR_NO_MORE_ITEMS;
	NETRESOURCE *nr = buffer;
	char *end = (char *)buffer + *size;
	uint32_t n = 0;
	for (; n < *count && e->next < e->count; n++, e->next++) {
		Item *it = &e->items[e->next];
		size_t len = strlen(it->name) + 1;
		if ((char *)(nr + n + 1) + len > end)
			break;
		end -= len;
		memcpy(end, it->name, len);
		int share = it->display == DISPLAY_SHARE;
		nr[n] = (NETRESOURCE){ e->scope, share ? TYPE_DISK : TYPE_ANY, it->display,
			share ? USAGE_CONNECTABLE : USAGE_CONTAINER, NULL, end, NULL, NULL };
	}
	if (n == 0) {
		*size = sizeof(NETRESOURCE) + strlen(e->items[e->next].name) + 1;
		return ERROR_MORE_DATA;
	}
	*count = n;
	return NO_ERROR;
}

uint32_t WNetCloseEnum(void *handle)
{
	Enum *e = handle;
	for (uint32_t i = 0; i < e->count; i++)
		free(e->items[i].name);
	free(e->items);
	free(e);
	return NO_ERROR;
}
