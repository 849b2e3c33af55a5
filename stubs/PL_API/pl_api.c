/* Stand-in for the CyreLin SDK library PL_API.dll: plays the service from the folder named by CYRELIN_SERVER. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define PL_FLAG_CACHE_ISLAND 0x00010000u
#define PATH_LEN 4352

/* Error codes (PLSDKError) and error sources (PLSDKErrorSource) used here. */
enum { OK = 0, NOT_INITIALIZED = 25001, NOMEM = 25002, INVALID_HANDLE = 25003, INVALID_ARGUMENT = 25004, INVALID_CALL_SEQ = 25007,
	NO_CACHE = 25012, NO_PALETTE = 25015, CONNECT = 25022, CACHE_WRITE = 25055,
	USER_ABORT = 25201, WS_07_BAD_USERNAME_OR_PWD = 25407, WS_11_NO_DATA = 25411, WS_13_NO_LICENSE = 25413, WS_15_ACT_CODE_INVALID = 25415 };
enum { BY_SYSTEM = 0x1, BY_NETWORK = 0x2, BY_SERVER = 0x4, BY_LICENSING = 0x8, BY_API = 0x20, BY_APP = 0x40, BY_USER = 0x80, BY_STATUS = 0x1100 };
/* State flags (PLSDKStateFlags) and info type (PLSDKCallbackInfoType) of a status report. */
enum { STATE_BUSY = 0x01, STATE_PROGRESSING = 0x04, STATE_PERCENT = 0x10, INFO_TYPE_STATUS = 1 };

/* Error information as PLSDKErrorInfo reads it: uint value, two ushort sources, then eight char* texts. */
typedef struct {
	uint32_t value;
	uint16_t origin, blame;
	const char *origin_text, *blame_text, *error_symbol, *error_text, *by_text, *subsys_text, *object_text, *action_text;
} PLErrorInfo;

/* Status report as PLSDKStatusInfo reads it: four bytes, two uint counts, ushort type, short level, then the error information. */
typedef struct {
	char throbber;
	uint8_t state_flags, percent, percent_items;
	uint32_t items_completed, items_total;
	uint16_t info_type;
	int16_t info_level;
	PLErrorInfo msg;
} PLStatusInfo;

typedef int (*PLStatusCallback)(void *app_context, PLStatusInfo *status_info);

/* One session: its last error, default cache flags, status callback and signed-in user. */
typedef struct {
	PLErrorInfo error;
	char object[PATH_LEN];
	uint32_t flags;
	PLStatusCallback callback;
	void *context;
	int signed_in;
	char user[256];
	char cache[4096]; /* folder an island sign-in reads from; empty for the service */
} PLHandle;

typedef struct { uint32_t code; const char *symbol, *text, *action; uint16_t origin, blame; } PLErrorEntry;

static const PLErrorEntry errors[] = {
	{ OK, "PL_ERR_OK", "No error.", "None.", 0, 0 },
	{ NOT_INITIALIZED, "PL_ERR_NOT_INITIALIZED", "The SDK is not initialized.", "Call PL_Init first.", BY_API, BY_APP },
	{ INVALID_HANDLE, "PL_ERR_INVALID_HANDLE", "The SDK handle is not valid.", "Create a handle with PL_CreateHandle.", BY_API, BY_APP },
	{ INVALID_ARGUMENT, "PL_ERR_INVALID_ARGUMENT", "An argument is missing or not valid.", "Check the arguments of the call.", BY_API, BY_APP },
	{ USER_ABORT, "PL_ERR_USER_ABORT", "The call was stopped by the application.", "Let the call run to its end.", BY_APP, BY_USER },
	{ INVALID_CALL_SEQ, "PL_ERR_INVALID_CALL_SEQ", "No user is signed in on this handle.", "Sign in before asking for data.", BY_API, BY_APP },
	{ NO_CACHE, "PL_ERR_NO_CACHE", "The offline cache holds no data for this user.", "Populate the cache folder or choose another one.", BY_API, BY_USER },
	{ NO_PALETTE, "PL_ERR_NO_PALETTE", "The palette is not available to this user.", "Choose a palette of the user's subscription.", BY_SERVER, BY_USER },
	{ CONNECT, "PL_ERR_CONNECT", "The service could not be reached.", "Check the network connection or work offline.", BY_NETWORK, BY_NETWORK },
	{ CACHE_WRITE, "PL_ERR_CACHE_WRITE", "The file could not be written.", "Check that the folder exists and is writable.", BY_SYSTEM, BY_SYSTEM },
	{ WS_07_BAD_USERNAME_OR_PWD, "PL_ERR_WS_07_BAD_USERNAME_OR_PWD", "The user name or password is not valid.", "Check the user name and password.", BY_SERVER, BY_USER },
	{ WS_11_NO_DATA, "PL_ERR_WS_11_NO_DATA", "The service has no such data.", "Check the object identifier.", BY_SERVER, BY_APP },
	{ WS_13_NO_LICENSE, "PL_ERR_WS_13_NO_LICENSE", "The user has no licence.", "Activate a licence for this user.", BY_SERVER, BY_LICENSING },
	{ WS_15_ACT_CODE_INVALID, "PL_ERR_WS_15_ACT_CODE_INVALID", "The activation code is not valid.", "Check the activation code.", BY_SERVER, BY_LICENSING },
};
static const PLErrorEntry unknown_error = { 0, "PL_ERR_UNKNOWN", "Unknown error.", "Contact support.", BY_API, BY_API };

static const struct { uint16_t flag; const char *text; } sources[] = {
	{ BY_SYSTEM, "System" }, { BY_NETWORK, "Network" }, { BY_SERVER, "Server" }, { BY_LICENSING, "Licensing" },
	{ 0x10, "SSL" }, { BY_API, "API" }, { BY_APP, "Application" }, { BY_USER, "User" }, { 0x100, "Information" },
	{ 0x1000, "State" }, { BY_STATUS, "Status" }, { 0x8000, "Trace" },
};

/* The kinds of request types 0..7: each is served from <Kind>.xml, its elements keyed by <Kind>OID. */
static const char *const kinds[] = { "BrandOwner", "Substrate", "PrintingCondition", "Finish", "Workflow",
	"DependentStandardCondition", "WorkingStandard", "ColorSpecification" };

static int init_count;
static PLErrorInfo invalid_handle_info;

static const PLErrorEntry *find_error(uint32_t code)
{
	for (size_t i = 0; i < sizeof errors / sizeof *errors; i++)
		if (errors[i].code == code) return &errors[i];
	return &unknown_error;
}

static const char *source_text(uint16_t flag)
{
	for (size_t i = 0; i < sizeof sources / sizeof *sources; i++)
		if (sources[i].flag == flag) return sources[i].text;
	return "Unknown";
}

static void fill_error(PLErrorInfo *info, uint32_t code, const char *by, const char *object)
{
	const PLErrorEntry *e = find_error(code);
	memset(info, 0, sizeof *info);
	info->value = code;
	info->error_symbol = e->symbol;
	info->error_text = e->text;
	info->action_text = e->action;
	if (!code) return;
	info->origin = e->origin;
	info->blame = e->blame;
	info->origin_text = source_text(e->origin);
	info->blame_text = source_text(e->blame);
	info->by_text = by;
	info->object_text = object;
}

/* Records the handle's last error (OK clears it); returns code == OK. */
static int set_error(PLHandle *h, uint32_t code, const char *by, const char *object)
{
	snprintf(h->object, sizeof h->object, "%s", object ? object : "");
	fill_error(&h->error, code, by, object ? h->object : NULL);
	return code == OK;
}

static int is_dir(const char *path)
{
	struct stat st;
	return path && *path && stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

static const char *server_dir(void)
{
	const char *dir = getenv("CYRELIN_SERVER");
	return is_dir(dir) ? dir : NULL;
}

static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	if (!f) return NULL;
	fseek(f, 0, SEEK_END);
	long n = ftell(f);
	fseek(f, 0, SEEK_SET);
	char *text = n < 0 ? NULL : malloc(n + 1);
	if (text) text[fread(text, 1, n, f)] = 0;
	fclose(f);
	return text;
}

static const char *empty_to_null(const char *s)
{
	return s && *s ? s : NULL;
}

/* Finds the next element <name> at or after p (not one whose name only starts with name); *end is set past its end tag. */
static const char *next_element(const char *p, const char *name, const char **end)
{
	size_t n = strlen(name);
	char close[128];
	snprintf(close, sizeof close, "</%s>", name);
	for (; (p = strchr(p, '<')); p++)
		if (!strncmp(p + 1, name, n) && (p[n + 1] == '>' || isspace((unsigned char)p[n + 1]))) {
			const char *e = strstr(p, close);
			if (!e) return NULL;
			*end = e + strlen(close);
			return p;
		}
	return NULL;
}

/* True when value is NULL, or the element [s, e) has a child <child> whose text equals value (ignoring case). */
static int child_matches(const char *s, const char *e, const char *child, const char *value)
{
	char open[128];
	if (!value) return 1;
	snprintf(open, sizeof open, "<%s>", child);
	const char *c = strstr(s, open);
	if (!c || c >= e) return 0;
	for (c += strlen(open); isspace((unsigned char)*c); c++) ;
	size_t n = strlen(value);
	return !strncasecmp(c, value, n) && (c[n] == '<' || isspace((unsigned char)c[n]));
}

/* Copies the <kind> elements of xml whose children child1/child2 match value1/value2 under a new root; *count gets their number. */
static char *select_elements(const char *xml, const char *kind, const char *root,
	const char *child1, const char *value1, const char *child2, const char *value2, int *count)
{
	char *out = malloc(strlen(xml) + 2 * strlen(root) + 8), *o = out;
	const char *s, *e;
	*count = 0;
	if (!out) return NULL;
	o += sprintf(o, "<%s>", root);
	for (const char *p = xml; (s = next_element(p, kind, &e)); p = e)
		if (child_matches(s, e, child1, value1) && child_matches(s, e, child2, value2)) {
			memcpy(o, s, e - s);
			o += e - s;
			++*count;
		}
	sprintf(o, "</%s>", root);
	return out;
}

/* Does the user folder of base hold a Palette.xml listing the palette (any palette when paletteGUID is NULL)? */
static int user_has_palette(const char *base, const char *user, const char *paletteGUID)
{
	char path[PATH_LEN];
	int count;
	snprintf(path, sizeof path, "%s/users/%s/Palette.xml", base, user);
	char *xml = read_file(path);
	if (!xml) return 0;
	free(select_elements(xml, "Palette", "DbObjects", "PaletteOID", paletteGUID, NULL, NULL, &count));
	free(xml);
	return !paletteGUID || count > 0;
}

/* Signs the handle in from the layout in base: the service folder, or a cache folder when island is set. */
static int sign_in(PLHandle *h, const char *base, const char *user, const char *password, int island, const char *by)
{
	char path[PATH_LEN];
	h->signed_in = 0;
	if (!island && !base) return set_error(h, CONNECT, by, getenv("CYRELIN_SERVER"));
	snprintf(path, sizeof path, "%s/users/%s/password", base ? base : "", user ? user : "");
	char *stored = is_dir(base) && empty_to_null(user) ? read_file(path) : NULL;
	if (!stored) return set_error(h, island ? NO_CACHE : WS_07_BAD_USERNAME_OR_PWD, by, island ? base : user);
	size_t n = strlen(stored);
	while (n && (stored[n - 1] == '\n' || stored[n - 1] == '\r')) stored[--n] = 0;
	int good = !strcmp(stored, password ? password : "");
	free(stored);
	if (!good) return set_error(h, WS_07_BAD_USERNAME_OR_PWD, by, user);
	if (!user_has_palette(base, user, NULL)) return set_error(h, WS_13_NO_LICENSE, by, user);
	snprintf(h->user, sizeof h->user, "%s", user);
	snprintf(h->cache, sizeof h->cache, "%s", island ? base : "");
	h->signed_in = 1;
	return set_error(h, OK, by, NULL);
}

/* The folder a signed-in handle reads from, or NULL with the handle's error set. */
static const char *session_base(PLHandle *h, const char *by)
{
	if (!h->signed_in) return set_error(h, INVALID_CALL_SEQ, by, NULL), NULL;
	if (*h->cache) return h->cache;
	const char *base = server_dir();
	if (!base) set_error(h, CONNECT, by, getenv("CYRELIN_SERVER"));
	return base;
}

/* Every caller pairs it with PL_Exit, even when it fails later, so every call counts. */
int PL_Init(int interfaceVersion)
{
	__atomic_add_fetch(&init_count, 1, __ATOMIC_SEQ_CST);
	return OK;
}

/* Pairs with PL_Init; a finalizer thread may call it while other callers still work. */
int PL_Exit(void)
{
	int count = __atomic_load_n(&init_count, __ATOMIC_SEQ_CST);
	do
		if (count == 0) return NOT_INITIALIZED;
	while (!__atomic_compare_exchange_n(&init_count, &count, count - 1, 0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST));
	return OK;
}

int PL_CreateHandle(void **pHandle)
{
	if (!pHandle) return INVALID_ARGUMENT;
	*pHandle = NULL;
	if (__atomic_load_n(&init_count, __ATOMIC_SEQ_CST) == 0) return NOT_INITIALIZED;
	return (*pHandle = calloc(1, sizeof(PLHandle))) ? OK : NOMEM;
}

int PL_CloseHandle(void **pHandle)
{
	if (!pHandle || !*pHandle) return INVALID_HANDLE;
	free(*pHandle);
	*pHandle = NULL;
	return OK;
}

void PL_free(void *pointer)
{
	free(pointer);
}

const char *PL_API_VersionString(void)
{
	return "PL_API stand-in 2.0.3";
}

int PL_OK(PLHandle *h)
{
	return h && h->error.value == OK;
}

int PL_ErrorNumber(PLHandle *h)
{
	return h ? (int)h->error.value : INVALID_HANDLE;
}

const char *PL_ErrorToText(int errorNumber)
{
	return find_error(errorNumber)->text;
}

const char *PL_ErrorAction(int errorNumber)
{
	return find_error(errorNumber)->action;
}

const char *PL_ErrorBlameToText(int blameFlags)
{
	return source_text(blameFlags);
}

PLErrorInfo *PL_ErrorDetails(PLHandle *h)
{
	if (h) return &h->error;
	fill_error(&invalid_handle_info, INVALID_HANDLE, "PL_ErrorDetails", NULL);
	return &invalid_handle_info;
}

int PL_SetStatusCallback(PLHandle *h, PLStatusCallback callback, void *appContext, unsigned cbFlags)
{
	if (!h) return 0;
	h->callback = callback;
	h->context = appContext;
	return set_error(h, OK, "PL_SetStatusCallback", NULL);
}

/* Zero restores the default flags; any other value adds its bits, so the island flag stays until reset. Returns the previous flags. */
unsigned PL_CacheControl_SetDefaultFlags(PLHandle *h, unsigned ccFlags)
{
	if (!h) return 0;
	unsigned previous = h->flags;
	h->flags = ccFlags ? previous | ccFlags : 0;
	set_error(h, OK, "PL_CacheControl_SetDefaultFlags", NULL);
	return previous;
}

/* Nothing is cached: every answer is read from the folder, so there is nothing to drop. */
int PL_CacheControl_InvalidateCache(PLHandle *h, unsigned ccFlags)
{
	return h && set_error(h, OK, "PL_CacheControl_InvalidateCache", NULL);
}

int PL_Login(PLHandle *h, const char *username, const char *password, const char *activationCode, const char *applicationID, const char *cacheBasePath)
{
	if (!h) return 0;
	int island = (h->flags & PL_FLAG_CACHE_ISLAND) != 0;
	if (!island && empty_to_null(activationCode) && server_dir())
		return h->signed_in = 0, set_error(h, WS_15_ACT_CODE_INVALID, "PL_Login", activationCode);
	return sign_in(h, island ? cacheBasePath : server_dir(), username, password, island, "PL_Login");
}

/* The licence server refuses every activation code. */
static int activate(PLHandle *h, const char *activationCode, const char *by)
{
	if (!h) return 0;
	if (!server_dir()) return set_error(h, CONNECT, by, getenv("CYRELIN_SERVER")), 0;
	return set_error(h, WS_15_ACT_CODE_INVALID, by, activationCode), 0;
}

int PL_ActivateUser(PLHandle *h, const char *username, const char *password, const char *activationCode, const char *applicationID)
{
	return activate(h, activationCode, "PL_ActivateUser");
}

int PL_Offline_ActivateIslandUser(PLHandle *h, const char *username, const char *password, const char *activationCode,
	const char *applicationID, const char *cacheBasePath, const char *islandPassword)
{
	return activate(h, activationCode, "PL_Offline_ActivateIslandUser");
}

int PL_Offline_IslandLogin(PLHandle *h, const char *username, const char *password, const char *applicationID,
	const char *cacheFullPath, const char *islandPassword)
{
	return h && sign_in(h, cacheFullPath, username, password, 1, "PL_Offline_IslandLogin");
}

/* Reports reading the palette's objects through the status callback, at the start and after each object (or once
   at 100 percent when it has none); false, with the handle's error set, when the callback answers negative. */
static int report_palette_progress(PLHandle *h, const char *cxf, const char *guid, const char *by)
{
	PLStatusInfo status;
	const char *e;
	uint32_t total = 0;
	if (!h->callback) return 1;
	for (const char *p = cxf; next_element(p, "cc:Object", &e); p = e) total++;
	memset(&status, 0, sizeof status);
	status.state_flags = STATE_BUSY | STATE_PROGRESSING | STATE_PERCENT;
	status.items_total = total;
	status.info_type = INFO_TYPE_STATUS;
	fill_error(&status.msg, OK, by, NULL);
	status.msg.origin = status.msg.blame = BY_STATUS;
	status.msg.origin_text = status.msg.blame_text = source_text(BY_STATUS);
	status.msg.by_text = by;
	status.msg.object_text = guid;
	uint32_t steps = total ? total : 1;
	for (uint32_t i = 0; i <= steps; i++) {
		status.items_completed = i < total ? i : total;
		status.percent = i * 100 / steps;
		if (h->callback && h->callback(h->context, &status) < 0) return set_error(h, USER_ABORT, by, guid);
	}
	return 1;
}

char *PL_ListDetails(PLHandle *h, int requestID, const char *forGUID)
{
	static const char *const by = "PL_ListDetails";
	char path[PATH_LEN];
	int count;
	if (!h) return NULL;
	const char *base = session_base(h, by), *guid = empty_to_null(forGUID), *kind;
	if (!base) return NULL;
	if (requestID >= 0 && requestID < 8) {
		kind = kinds[requestID];
		snprintf(path, sizeof path, "%s/%s.xml", base, kind);
	} else if (requestID == 10 || requestID == 20) {
		kind = requestID == 10 ? "Login" : "Palette";
		snprintf(path, sizeof path, "%s/users/%s/%s.xml", base, h->user, kind);
	} else if (requestID == 30 || requestID == 31 || requestID == 40 || requestID == 41) {
		if (!guid) return set_error(h, INVALID_ARGUMENT, by, NULL), NULL;
		if (!user_has_palette(base, h->user, guid)) return set_error(h, NO_PALETTE, by, guid), NULL;
		snprintf(path, sizeof path, "%s/palettes/%s.cxf", base, guid);
		kind = NULL;
	} else
		return set_error(h, INVALID_ARGUMENT, by, NULL), NULL;

	char *xml = read_file(path);
	if (!xml) return set_error(h, WS_11_NO_DATA, by, path), NULL;
	if (kind && guid && requestID != 10) {
		char oid[64];
		snprintf(oid, sizeof oid, "%sOID", kind);
		char *one = select_elements(xml, kind, "DbObject", oid, guid, NULL, NULL, &count);
		free(xml);
		if (count == 0) return free(one), set_error(h, WS_11_NO_DATA, by, guid), NULL;
		xml = one;
	}
	if (!kind && !report_palette_progress(h, xml, guid, by)) return free(xml), NULL;
	set_error(h, OK, by, NULL);
	return xml;
}

char *PL_PaletteCheckAccess(PLHandle *h, const char *forUsername, const char *forApplicationID, const char *forMachineID,
	const char *forActivationCode, const char *brandOwnerGUID, const char *paletteGUID)
{
	static const char *const by = "PL_PaletteCheckAccess";
	char path[PATH_LEN];
	int count;
	if (!h) return NULL;
	const char *base = session_base(h, by);
	if (!base) return NULL;
	snprintf(path, sizeof path, "%s/users/%s/Palette.xml", base, h->user);
	char *xml = read_file(path);
	if (!xml) return set_error(h, WS_11_NO_DATA, by, path), NULL;
	char *list = select_elements(xml, "Palette", "DbObjects", "PaletteOID", empty_to_null(paletteGUID),
		"BrandOwnerOID", empty_to_null(brandOwnerGUID), &count);
	free(xml);
	set_error(h, OK, by, NULL);
	return list;
}

/* Writes XML text with <, > and & escaped. */
static void write_escaped(FILE *f, const char *s)
{
	for (; s && *s; s++)
		if (*s == '<') fputs("&lt;", f);
		else if (*s == '>') fputs("&gt;", f);
		else if (*s == '&') fputs("&amp;", f);
		else fputc(*s, f);
}

/* Adds a Request naming the user and application to IslandRequest.xme in the folder and returns the folder. */
char *PL_Offline_IslandRequest(PLHandle *h, const char *username, const char *password, const char *applicationID,
	const char *cacheBasePath, const char *islandPassword)
{
	static const char *const by = "PL_Offline_IslandRequest";
	static const char *const end = "</IslandRequest>\n";
	char path[PATH_LEN];
	if (!h) return NULL;
	if (!is_dir(cacheBasePath)) return set_error(h, INVALID_ARGUMENT, by, cacheBasePath), NULL;
	snprintf(path, sizeof path, "%s/IslandRequest.xme", cacheBasePath);
	char *old = read_file(path), *tail = old ? strstr(old, end) : NULL;
	if (tail) *tail = 0;
	FILE *f = fopen(path, "wb");
	if (!f) return free(old), set_error(h, CACHE_WRITE, by, path), NULL;
	fputs(tail ? old : "<IslandRequest>\n", f);
	fputs("<Request><UserName>", f);
	write_escaped(f, username);
	fputs("</UserName><ApplicationID>", f);
	write_escaped(f, applicationID);
	fputs("</ApplicationID></Request>\n", f);
	fputs(end, f);
	free(old);
	if (fclose(f)) return set_error(h, CACHE_WRITE, by, path), NULL;
	set_error(h, OK, by, NULL);
	return strdup(cacheBasePath);
}
