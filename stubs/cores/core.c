/*
 * Stand-in for the native service cores selletor.cloudbackup.plugin.<x>core.dll that the plug-ins
 * Selletor.CloudBackup.Plugin.<Gmail|Facebook|Gdoc|Picasa|Twitter|Youtube>Plugin call.
 * One source, built once per core with -DSERVICE=<x> (see Core.targets).
 *
 * The cloud service behind a core is an account folder: $SCC_CLOUD_ACCOUNTS/<x>/<user>/ holding
 * "password", for gmail "imap" (on or off), and one folder per data type (picasa: per album) with
 * the items. A token names the account (authenticate returns the user; facebook's access token
 * and twitter's token are the user, twitter's token secret is the password).
 * $SCC_CLOUD_LATENCY_MS (optional) is the time the service takes to send one item;
 * $SCC_CLOUD_PAUSE_MINUTES (optional, default 60) is YouTube's pause between runs (getPauseInterval).
 *
 * Items reach the device through Selletor.CloudBackup.HostServices.PluginChannelServerV2, created
 * in the running Mono process with the embedding API, as the real core does through COM, so
 * lock-mode encryption, Data.xml and index.htm come from the project's own code.
 */
#include <dirent.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

#define EXPORT __attribute__((visibility("default")))
#define STR_(x) #x
#define STR(x) STR_(x)

typedef struct {
    const char *key, *name, *id, *auth, *types, *salt, *legend;
} Service;

/* Ids are the GUIDs of the plug-ins' root folders <GUID>_<Service>. Facebook and Twitter hand out
   values encrypted with the plug-in's PKEK (salt as in the plug-in). The legend is the service's
   colour (RRGGBB) in the program's storage charts. */
static const Service services[] = {
    {"gmail", "Gmail", "D18C7A12-7F80-4d3f-9EE0-1F3953DC4790", "ClientLogin", "Contacts;Messages;", NULL, "C0504D"},
    {"facebook", "Facebook", "AE755D0D-5960-4132-9ED4-F0BA1494A9AC", "OAuth",
     "Images;Videos;Friends;Messages;WallMessages;", "<plugin-security-salt>", "4F81BD"},
    {"gdocs", "Google Docs", "8E6D117A-F91C-4fc4-9A77-A0739981BCA0", "ClientLogin", "Documents;Images;Videos;Others;", NULL, "9BBB59"},
    {"picasa", "Picasa", "1B862A5C-1BD5-4e14-85B5-8390869C402F", "ClientLogin", "Images;Videos;", NULL, "F79646"},
    {"twitter", "Twitter", "4B6B4104-CAC3-4c39-866A-0FC28A5AE76A", "OAuth", "Tweets;", "<PLUGIN_SECURITY_SALT>", "4BACC6"},
    {"youtube", "YouTube", "9BDA67F2-CC8B-4b2f-BAF9-E6F09B8012D7", "ClientLogin", "Videos;", NULL, "8064A2"},
};

typedef struct Handle {
    struct Handle *next;
    int stop;
    char user[256];
} Handle;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Handle *handles;                 /* live handles: deleteObject may come twice or late */
static double progressCount, progressSize;

static const Service *svc(void)
{
    for (size_t i = 0; i < sizeof services / sizeof *services; i++)
        if (!strcmp(services[i].key, STR(SERVICE)))
            return &services[i];
    return &services[0];
}

static int put(char *out, const char *text)
{
    if (out)
        strcpy(out, text);
    return 1;
}

static int fail(char *err, int code, const char *text)
{
    if (err)
        snprintf(err, 1024, "%s", text);
    return code;
}

static int live(Handle *h)
{
    for (Handle *p = handles; p; p = p->next)
        if (p == h)
            return 1;
    return 0;
}

static int stopped(Handle *h)
{
    pthread_mutex_lock(&lock);
    int s = !live(h) || h->stop;
    pthread_mutex_unlock(&lock);
    return s;
}

/* ---- the account folder ---- */

/* <root>/<service>/<user>; 0 when the setting or the account is missing (code in *code). */
static int account(const char *user, char *dir, size_t n, int *code)
{
    const char *root = getenv("SCC_CLOUD_ACCOUNTS");
    struct stat st;
    *code = 304;                                    /* service not reachable */
    if (!root || stat(root, &st) || !S_ISDIR(st.st_mode))
        return 0;
    *code = 357;                                    /* unknown account or wrong password */
    if (!user || !*user || strchr(user, '/') || !strcmp(user, "..") || !strcmp(user, "."))
        return 0;
    snprintf(dir, n, "%s/%s/%s", root, svc()->key, user);
    return !stat(dir, &st) && S_ISDIR(st.st_mode);
}

static void read_text(const char *dir, const char *file, char *buf, size_t n)
{
    char path[4096];
    snprintf(path, sizeof path, "%s/%s", dir, file);
    buf[0] = 0;
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    size_t len = fread(buf, 1, n - 1, f);
    fclose(f);
    while (len && (buf[len - 1] == '\n' || buf[len - 1] == '\r'))
        len--;
    buf[len] = 0;
}

static int check_password(const char *user, const char *pwd, char *dir, size_t n, char *err)
{
    char stored[1024];
    int code;
    if (!account(user, dir, n, &code))
        return fail(err, code, code == 304 ? "The service cannot be reached" : "Invalid user name or password");
    read_text(dir, "password", stored, sizeof stored);
    if (!pwd || !stored[0] || strcmp(pwd, stored))
        return fail(err, 357, "Invalid user name or password");
    return 1;
}

/* "M/d/yyyy" -> local midnight; "" -> 0 (everything). */
static time_t since_time(const char *since)
{
    struct tm tm = {0};
    if (!since || sscanf(since, "%d/%d/%d", &tm.tm_mon, &tm.tm_mday, &tm.tm_year) != 3)
        return 0;
    tm.tm_mon -= 1;
    tm.tm_year -= 1900;
    tm.tm_isdst = -1;
    return mktime(&tm);
}

static int selected(const char *types, const char *name)
{
    size_t len = strlen(name);
    for (const char *p = types; p && *p;) {
        const char *e = strchr(p, ';');
        size_t l = e ? (size_t)(e - p) : strlen(p);
        if (l == len && !strncmp(p, name, len))
            return 1;
        p = e ? e + 1 : p + l;
    }
    return 0;
}

static int visible(const struct dirent *d) { return d->d_name[0] != '.'; }

/* Waits for the service to send one item; 0 when a stop came meanwhile. */
static int wait_item(Handle *h)
{
    const char *ms = getenv("SCC_CLOUD_LATENCY_MS");
    for (long left = ms ? atol(ms) : 0; left > 0 && !stopped(h); left -= 10)
        usleep(10000);
    return !stopped(h);
}

/* ---- Mono embedding: the project's classes in the calling AppDomain ---- */

typedef struct {
    MonoDomain *domain;
    char *error;
    int failed;
} Ctx;

static MonoObject *invoke(Ctx *c, MonoClass *k, MonoObject *obj, const char *name, int argc, void **args)
{
    MonoObject *exc = NULL, *r;
    MonoMethod *m = k ? mono_class_get_method_from_name(k, name, argc) : NULL;
    if (c->failed)
        return NULL;
    if (!m) {
        c->failed = fail(c->error, 1, name);
        return NULL;
    }
    r = mono_runtime_invoke(m, obj, args, &exc);
    if (exc) {
        MonoString *s = mono_object_to_string(exc, NULL);
        char *text = s ? mono_string_to_utf8(s) : NULL;
        c->failed = fail(c->error, 1, text ? text : name);
        mono_free(text);
        return NULL;
    }
    return r;
}

static int result(MonoObject *r) { return r ? *(int *)mono_object_unbox(r) : 0; }

static MonoString *str(Ctx *c, const char *s) { return mono_string_new(c->domain, s ? s : ""); }

static MonoArray *bytes(Ctx *c, const void *data, size_t n)
{
    MonoArray *a = mono_array_new(c->domain, mono_get_byte_class(), n);
    memcpy(mono_array_addr(a, char, 0), data, n);
    return a;
}

/* An assembly already loaded in this AppDomain, else loaded from its application base. */
static MonoClass *klass(Ctx *c, const char *assembly, const char *ns, const char *name)
{
    MonoAssembly *a = mono_domain_assembly_open(c->domain, assembly);
    if (!a) {
        MonoClass *ad = mono_class_from_name(mono_get_corlib(), "System", "AppDomain");
        MonoObject *cur = invoke(c, ad, NULL, "get_CurrentDomain", 0, NULL);
        MonoObject *base = cur ? invoke(c, ad, cur, "get_BaseDirectory", 0, NULL) : NULL;
        if (base) {
            char *dir = mono_string_to_utf8((MonoString *)base), path[4096];
            snprintf(path, sizeof path, "%s/%s.dll", dir, assembly);
            mono_free(dir);
            a = mono_domain_assembly_open(c->domain, path);
        }
    }
    MonoClass *k = a ? mono_class_from_name(mono_assembly_get_image(a), ns, name) : NULL;
    if (!k && !c->failed)
        c->failed = fail(c->error, 1, name);
    return k;
}

/* Every entry point is called by a managed thread through P/Invoke, so the thread is attached
   already; mono_thread_attach from such a thread (in its native call) aborts the runtime whenever a
   runtime lock it needs is held by another thread. */
static void attach(Ctx *c, char *err)
{
    c->domain = mono_domain_get();
    c->error = err;
    c->failed = 0;
}

static int enum_value(Ctx *c, const char *type, const char *member)
{
    int v = 0;
    MonoClass *k = klass(c, "Selletor.CloudBackup.Common", "Selletor.CloudBackup.Common", type);
    MonoClassField *f = k ? mono_class_get_field_from_name(k, member) : NULL;
    if (f)
        mono_field_static_get_value(mono_class_vtable(c->domain, k), f, &v);
    return v;
}

/* text encrypted with Security.EncryptString(text, Security.GenerateKey("", salt, 256 bits)) */
static int encrypted(const char *text, char *out, char *err)
{
    Ctx c;
    attach(&c, err);
    MonoClass *k = klass(&c, "Selletor.CloudBackup.Common", "Selletor.CloudBackup.Common", "Security");
    if (!k)
        return 0;
    MonoObject *sec = mono_object_new(c.domain, k);
    mono_runtime_object_init(sec);
    int bits = 256;
    void *kargs[] = {str(&c, ""), str(&c, svc()->salt), &bits};
    MonoObject *key = invoke(&c, k, sec, "GenerateKey", 3, kargs);
    void *eargs[] = {str(&c, text), key};
    MonoObject *r = key ? invoke(&c, k, sec, "EncryptString", 2, eargs) : NULL;
    if (!r)
        return 0;
    char *s = mono_string_to_utf8((MonoString *)r);
    put(out, s);
    mono_free(s);
    return 1;
}

/* ---- backup ---- */

static void xml_escaped(char *out, size_t n, const char *s)
{
    size_t o = 0;
    for (; *s && o + 7 < n; s++) {
        const char *rep = *s == '&' ? "&amp;" : *s == '<' ? "&lt;" : *s == '>' ? "&gt;" : *s == '"' ? "&quot;" : NULL;
        if (rep)
            o += (size_t)sprintf(out + o, "%s", rep);
        else
            out[o++] = *s;
    }
    out[o] = 0;
}

static int is_video(const char *file)
{
    const char *dot = strrchr(file, '.');
    static const char *ext[] = {".mp4", ".avi", ".mov", ".wmv", ".flv", ".3gp", ".mpg", ".mkv"};
    for (size_t i = 0; dot && i < sizeof ext / sizeof *ext; i++)
        if (!strcasecmp(dot, ext[i]))
            return 1;
    return 0;
}

/* The Data.xml entry of one item (template and type as the viewer and ExportData count them);
   physicalFileName is relative to the folder of the Data.xml. */
static void entry(char *out, size_t n, const char *folder, const char *file, long size, time_t mtime)
{
    const char *tmpl = "Media", *type = is_video(file) ? "Video" : "Image";
    char name[1024], date[32];
    if (!strcmp(folder, "Contacts") || !strcmp(folder, "Friends"))
        tmpl = type = "Contact";
    else if (!strcmp(folder, "Messages"))
        tmpl = !strcmp(svc()->key, "gmail") ? "GMailMessage" : "Message", type = "Message";
    else if (!strcmp(folder, "WallMessages") || !strcmp(folder, "Tweets"))
        tmpl = "Post", type = "Posts";
    else if (!strcmp(folder, "Documents") || !strcmp(folder, "Others"))
        tmpl = type = "Document";
    strftime(date, sizeof date, "%m/%d/%Y", localtime(&mtime));
    xml_escaped(name, sizeof name, file);
    snprintf(out, n,
             "<entry template=\"%s\"><id>%s</id><name>%s</name><type>%s</type><physicalFileName>%s</physicalFileName>"
             "<size>%ld</size><updatedDate>%s</updatedDate></entry>",
             tmpl, name, name, type, name, size, date);
}

/* Copies one item through the channel: CreateFileV2, WriteFile per chunk, CloseFileV2 with the
   item's Data.xml entry followed by the folder (below the backup folder) whose Data.xml takes it. */
static int send_item(Ctx *c, MonoClass *k, MonoObject *ch, Handle *h, const char *src, const char *folder,
                     const char *file, const char *dataFolder, int pointer)
{
    char rel[2100], xml[4096];
    MonoString *err = NULL;
    MonoBoolean ext = 0;
    struct stat st;
    FILE *f = fopen(src, "rb");
    if (!f || fstat(fileno(f), &st)) {
        if (f)
            fclose(f);
        return fail(c->error, 500, src);
    }
    snprintf(rel, sizeof rel, "%s/%s", folder, file);
    void *cargs[] = {bytes(c, rel, strlen(rel)), &pointer, &err};
    int r = result(invoke(c, k, ch, "CreateFileV2", 3, cargs));
    static __thread char buf[65536];
    size_t got;
    while (r == 1 && !stopped(h) && (got = fread(buf, 1, sizeof buf, f)) > 0) {
        void *wargs[] = {&pointer, bytes(c, buf, got), &err, &ext};
        r = result(invoke(c, k, ch, "WriteFile", 4, wargs));
    }
    fclose(f);
    if (r == 1 && !stopped(h)) {
        entry(xml, sizeof xml - 512, folder, file, (long)st.st_size, st.st_mtime);
        strcat(xml, dataFolder);
        void *xargs[] = {&pointer, bytes(c, xml, strlen(xml)), &err};
        r = result(invoke(c, k, ch, "CloseFileV2", 3, xargs));
    }
    if (stopped(h))
        return 501;
    if (r != 1) {
        char *e = err ? mono_string_to_utf8(err) : NULL;
        if (!c->failed)
            fail(c->error, 500, e ? e : rel);
        mono_free(e);
        return 500;
    }
    pthread_mutex_lock(&lock);
    progressCount += 1;
    progressSize += (double)st.st_size;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Adds an entry to the Data.xml of the service folder (the plug-in root, as the channel maps it). */
static void root_entry(Ctx *c, MonoClass *k, MonoObject *ch, const char *pluginRoot, const char *xml)
{
    char path[4096];
    MonoString *err = NULL;
    snprintf(path, sizeof path, "%s/", pluginRoot);
    void *args[] = {bytes(c, path, strlen(path)), bytes(c, xml, strlen(xml)), &err};
    invoke(c, k, ch, "WriteFolderDataXMLV2", 3, args);
}

static MonoObject *open_channel(Ctx *c, MonoClass **k, const char *pluginRoot, const char *cek, const char *drive,
                                int locked, const char *culture)
{
    *k = klass(c, "Selletor.CloudBackup.HostServices", "Selletor.CloudBackup.HostServices", "PluginChannelServerV2");
    if (!*k)
        return NULL;
    MonoObject *ch = mono_object_new(c->domain, *k);
    mono_runtime_object_init(ch);
    MonoBoolean lockMode = locked != 0;
    void *args[] = {str(c, cek), &lockMode, str(c, pluginRoot), str(c, drive), str(c, culture)};
    invoke(c, *k, ch, "Initialize", 5, args);
    return c->failed ? NULL : ch;
}

static const char *leaf(const char *path)
{
    const char *slash = strrchr(path, '/');
    return slash ? slash + 1 : path;
}

/* Backs up the account's items (the selected data types, newer than downloadSince): each data
   type is a folder on the device with its items and their Data.xml, listed in the service
   folder's Data.xml with its item count and its newest item's date. */
static int run_backup(Handle *h, const char *user, const char *types, const char *since, const char *pluginRoot,
                      const char *cek, const char *drive, int locked, const char *culture, char *err)
{
    char dir[4096];
    int code;
    pthread_mutex_lock(&lock);
    progressCount = progressSize = 0;
    pthread_mutex_unlock(&lock);
    if (!account(user, dir, sizeof dir, &code))
        return fail(err, code, "Unknown account");
    if (stopped(h))
        return fail(err, 501, "Backup stopped");

    Ctx c;
    MonoClass *k;
    attach(&c, err);
    MonoObject *ch = open_channel(&c, &k, pluginRoot, cek, drive, locked, culture);
    if (!ch)
        return 500;

    time_t from = since_time(since);
    struct dirent **folders;
    int nf = scandir(dir, &folders, visible, alphasort), ret = 1, pointer = 0;
    for (int i = 0; i < nf; i++) {
        const char *folder = folders[i]->d_name;
        char sub[4400], dataFolder[1024], xml[2048], name[600], latest[32] = "";
        struct stat st;
        snprintf(sub, sizeof sub, "%s/%s", dir, folder);
        if (ret == 1 && !stat(sub, &st) && S_ISDIR(st.st_mode) && (!*types || selected(types, folder))) {
            MonoString *err2 = NULL;
            void *dargs[] = {bytes(&c, folder, strlen(folder)), &err2};
            invoke(&c, k, ch, "CreateDirectoryV2", 2, dargs);
            snprintf(dataFolder, sizeof dataFolder, "%s/%s/", leaf(pluginRoot), folder);
            struct dirent **files;
            int n = scandir(sub, &files, visible, alphasort), total = 0;
            time_t newest = 0;
            for (int j = 0; j < n; j++) {
                char src[4700];
                snprintf(src, sizeof src, "%s/%s", sub, files[j]->d_name);
                if (!stat(src, &st) && S_ISREG(st.st_mode)) {
                    total++;
                    newest = st.st_mtime > newest ? st.st_mtime : newest;
                    if (ret == 1 && st.st_mtime >= from)
                        ret = wait_item(h) ? send_item(&c, k, ch, h, src, folder, files[j]->d_name, dataFolder, ++pointer)
                                           : 501;
                }
                free(files[j]);
            }
            if (n > 0)
                free(files);
            xml_escaped(name, sizeof name, folder);
            if (newest)
                strftime(latest, sizeof latest, "%m/%d/%Y", localtime(&newest));
            snprintf(xml, sizeof xml,
                     "<entry template=\"Folder\"><id>%s</id><name>%s</name><type>Folder</type>"
                     "<physicalFileName>%s/index.htm</physicalFileName><totalItems>%d</totalItems>"
                     "<latestUpdatedDate>%s</latestUpdatedDate></entry>",
                     name, name, name, total, latest);
            if (ret == 1)
                root_entry(&c, k, ch, pluginRoot, xml);
            if (ret == 1 && c.failed)
                ret = 500;
        }
        free(folders[i]);
    }
    if (nf > 0)
        free(folders);
    if (ret == 501 || (ret == 1 && stopped(h)))
        return fail(err, 501, "Backup stopped");
    return ret;
}

/* ---- exports ---- */

EXPORT void *createObject(const unsigned char *logPath, const unsigned char *cfgPath, char *err)
{
    Handle *h = calloc(1, sizeof *h);
    pthread_mutex_lock(&lock);
    h->next = handles;
    handles = h;
    pthread_mutex_unlock(&lock);
    return h;
}

EXPORT int deleteObject(void *obj, char *err)
{
    pthread_mutex_lock(&lock);
    for (Handle **p = &handles; *p; p = &(*p)->next)
        if (*p == obj) {
            *p = ((Handle *)obj)->next;
            free(obj);
            break;
        }
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT int stopBackup(void *obj, char *err)
{
    pthread_mutex_lock(&lock);
    if (live(obj))
        ((Handle *)obj)->stop = 1;
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT int getProgress(double *count, double *size, char *err)
{
    pthread_mutex_lock(&lock);
    *count = progressCount;
    *size = progressSize;
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT int getName(void *h, char *out, char *err) { return put(out, svc()->name); }
EXPORT int getTargetHostVersion(void *h, char *out, char *err) { return put(out, "1.0.0.0"); }
EXPORT int getId(void *h, char *out, char *err) { return put(out, svc()->id); }
EXPORT int getVersion(void *h, char *out, char *err) { return put(out, "1.0"); }
EXPORT int getAutheticationMechanism(void *h, char *out, char *err) { return put(out, svc()->auth); }
EXPORT int getServiceCEK(void *h, char *out, char *err) { return put(out, ""); }
EXPORT int getLegend(void *h, char *out, char *err) { return put(out, svc()->legend); }
EXPORT int getSupportedDataTypes(void *h, char *out, char *err) { return put(out, svc()->types); }
EXPORT void getKeywords(char *out) { put(out, ""); }
EXPORT int getPauseInterval(void *h, char *out, char *err)
{
    const char *minutes = getenv("SCC_CLOUD_PAUSE_MINUTES");
    return put(out, minutes && *minutes ? minutes : "60");
}

EXPORT int getApplicationID(void *h, char *out, char *err) { return encrypted("stand-in-application-id", out, err); }
EXPORT int getConsumerKey(void *h, char *out, char *err) { return encrypted("stand-in-consumer-key", out, err); }
EXPORT int getConsumerSecret(void *h, char *out, char *err) { return encrypted("stand-in-consumer-secret", out, err); }

/* Signing in starts a run: the progress totals start again from zero. */
EXPORT int authenticate(void *obj, const char *user, const char *pwd, char *token, char *err)
{
    char dir[4096];
    pthread_mutex_lock(&lock);
    progressCount = progressSize = 0;
    pthread_mutex_unlock(&lock);
    int r = check_password(user, pwd, dir, sizeof dir, err);
    if (r != 1)
        return r;
    pthread_mutex_lock(&lock);
    if (live(obj))
        snprintf(((Handle *)obj)->user, sizeof ((Handle *)obj)->user, "%s", user);
    pthread_mutex_unlock(&lock);
    return put(token, user);
}

EXPORT int isImapEnabled(void *obj, int *on, char *err)
{
    char dir[4096], flag[16] = "", user[256] = "";
    int code;
    pthread_mutex_lock(&lock);
    if (live(obj))
        strcpy(user, ((Handle *)obj)->user);
    pthread_mutex_unlock(&lock);
    if (account(user, dir, sizeof dir, &code))
        read_text(dir, "imap", flag, sizeof flag);
    *on = !strcmp(flag, "on");
    return *on ? 1 : fail(err, 516, "IMAP is not enabled for this account");
}

#define SVC_gmail 1
#define SVC_facebook 2
#define SVC_gdocs 3
#define SVC_picasa 4
#define SVC_twitter 5
#define SVC_youtube 6
#define CAT_(a, b) a##b
#define CAT(a, b) CAT_(a, b)
#define THIS CAT(SVC_, SERVICE)

#if THIS == SVC_gmail || THIS == SVC_gdocs
EXPORT int backup(void *h, const char *db, const char *token, const char *since, const char *types,
                  const char *pluginRoot, const char *cek, const char *drive, int locked, const char *culture,
                  char *err)
{
    return run_backup(h, token, types, since, pluginRoot, cek, drive, locked, culture, err);
}
#elif THIS == SVC_picasa
EXPORT int backup(void *h, const char *db, const char *token, const char *since, const char *pluginRoot,
                  const char *cek, const char *drive, int locked, const char *culture, char *err)
{
    return run_backup(h, token, "", since, pluginRoot, cek, drive, locked, culture, err);
}
#elif THIS == SVC_facebook
EXPORT int backup(void *h, const char *db, const char *token, const char *since, const char *types,
                  char *videoList, const char *pluginRoot, const char *cek, const char *drive, int locked,
                  const char *culture, char *err)
{
    put(videoList, "");                             /* videos are copied here, none left to the plug-in */
    return run_backup(h, token, types, since, pluginRoot, cek, drive, locked, culture, err);
}
#elif THIS == SVC_twitter
/* Returns BackupStatus.BackupCompleted on success, as the plug-in expects. */
EXPORT int backup(void *h, const char *db, const char *token, const char *tokenSecret, const char *consumerKey,
                  const char *consumerSecret, const char *verifier, const char *since, const char *pluginRoot,
                  const char *cek, const char *drive, int locked, const char *culture, char *err)
{
    char dir[4096];
    int r = check_password(token, tokenSecret, dir, sizeof dir, err);
    if (r == 1 && (r = run_backup(h, token, "", since, pluginRoot, cek, drive, locked, culture, err)) == 1) {
        Ctx c;
        attach(&c, err);
        r = enum_value(&c, "BackupStatus", "BackupCompleted");
    }
    return r;
}
#elif THIS == SVC_youtube
/* The account's file "backedUpVideos": the videos the plug-in reported (saveVideoBackupMetadata),
   one "id restricted" a line; the service leaves them out of the next list. */
static int backed_up(const char *dir, const char *id)
{
    char path[4200], line[512];
    int found = 0;
    snprintf(path, sizeof path, "%s/backedUpVideos", dir);
    FILE *f = fopen(path, "r");
    while (f && !found && fgets(line, sizeof line, f)) {
        line[strcspn(line, " \n")] = 0;
        found = !strcmp(line, id);
    }
    if (f)
        fclose(f);
    return found;
}

/* Lists the account's videos newer than downloadSince and not backed up yet as "id|name;" entries
   and records them in the service folder's Data.xml; the plug-in then downloads each as <id>.mp4
   from the site (the stand-in site in stubs/youtube serves the same account folders). */
EXPORT int backup(void *h, const char *db, const char *token, const char *since, char *videoIds,
                  const char *pluginRoot, const char *cek, const char *drive, int locked, const char *culture,
                  char *err)
{
    char dir[4096], videos[4200];
    int code;
    pthread_mutex_lock(&lock);
    progressCount = progressSize = 0;
    pthread_mutex_unlock(&lock);
    put(videoIds, "");
    if (!account(token, dir, sizeof dir, &code))
        return fail(err, code, "Unknown account");
    snprintf(videos, sizeof videos, "%s/Videos", dir);
    Ctx c;
    MonoClass *k;
    attach(&c, err);
    MonoObject *ch = open_channel(&c, &k, pluginRoot, cek, drive, locked, culture);
    time_t from = since_time(since);
    struct dirent **files;
    int n = scandir(videos, &files, visible, alphasort);
    size_t used = 0;
    for (int i = 0; i < n; i++) {
        char src[4500], id[256];
        struct stat st;
        snprintf(src, sizeof src, "%s/%s", videos, files[i]->d_name);
        snprintf(id, sizeof id, "%s", files[i]->d_name);
        if (strrchr(id, '.'))
            *strrchr(id, '.') = 0;
        if (ch && !stat(src, &st) && S_ISREG(st.st_mode) && st.st_mtime >= from && !backed_up(dir, id) &&
            used + 2 * strlen(files[i]->d_name) + 3 < 8192) {
            char xml[2048], name[1024];
            used += (size_t)sprintf(videoIds + used, "%s|%s;", id, files[i]->d_name);
            snprintf(name, sizeof name, "%s.mp4", id);
            entry(xml, sizeof xml, "Videos", name, (long)st.st_size, st.st_mtime);
            root_entry(&c, k, ch, pluginRoot, xml);
        }
        free(files[i]);
    }
    if (n > 0)
        free(files);
    if (!ch || c.failed)
        return 500;
    return stopped(h) ? fail(err, 501, "Backup stopped") : 1;
}

/* The device name of a video: its id with the .mp4 extension. */
EXPORT int getUniqueFileName(void *h, const char *videoId, unsigned char *name, int *renamed, unsigned char *oldName,
                             char *err)
{
    snprintf((char *)name, 1000, "%s.mp4", videoId);
    *renamed = 0;
    oldName[0] = 0;
    return 1;
}

/* Records the video in the signed-in account's backedUpVideos, as the service keeps it. */
EXPORT int saveVideoBackupMetadata(void *h, const char *videoId, int restricted, char *err)
{
    char dir[4096], path[4200], user[256] = "";
    int code;
    pthread_mutex_lock(&lock);
    if (live(h))
        strcpy(user, ((Handle *)h)->user);
    pthread_mutex_unlock(&lock);
    if (!account(user, dir, sizeof dir, &code))
        return fail(err, code, "Unknown account");
    snprintf(path, sizeof path, "%s/backedUpVideos", dir);
    FILE *f = fopen(path, "a");
    if (!f)
        return fail(err, 500, path);
    fprintf(f, "%s %d\n", videoId, restricted != 0);
    fclose(f);
    return 1;
}
#endif
