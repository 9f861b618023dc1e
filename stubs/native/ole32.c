/*
 * STAND-IN for ole32's CoCreateInstance, as Mono calls it for `new XProcessControlCtlClass()`.
 * The process-control COM server is a host program of the product and is not rebuilt: this
 * returns a plain object with IUnknown's and IDispatch's slots followed by the
 * IXProcessControlCtl methods in declaration order, of which the updater calls SetWindowHandle
 * (remembers the handle per window name) and RequestScreenOptimization. Strings arrive as
 * UTF-16 BSTRs.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define S_OK 0
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_POINTER ((int32_t)0x80004003)

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid;

static const guid IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const guid IID_IDispatch = { 0x00020400, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const guid IID_IXProcessControlCtl = { 0x1BC97412, 0x9258, 0x4FEE, { 0xAD, 0x5C, 0x64, 0x76, 0x54, 0xA9, 0x24, 0x9B } };

typedef struct control control;

typedef struct {
    int32_t (*QueryInterface)(control *, const guid *, void **);
    uint32_t (*AddRef)(control *);
    uint32_t (*Release)(control *);
    int32_t (*GetTypeInfoCount)(control *, uint32_t *);
    int32_t (*GetTypeInfo)(control *, uint32_t, uint32_t, void **);
    int32_t (*GetIDsOfNames)(control *, const guid *, void *, uint32_t, uint32_t, void *);
    int32_t (*Invoke)(control *, int32_t, const guid *, uint32_t, uint16_t, void *, void *, void *, uint32_t *);
    int32_t (*SetWindowHandle)(control *, const uint16_t *, int32_t);
    int32_t (*RequestScreenOptimization)(control *, const uint16_t *);
} control_vtable;

#define MAX_WINDOWS 32

struct control {
    const control_vtable *vtable;
    uint32_t refs;
    char names[MAX_WINDOWS][64];
    int32_t handles[MAX_WINDOWS];
    int windows;
    int optimizations;
};

static void narrow(const uint16_t *bstr, char *out, size_t size)
{
    size_t i = 0;
    for (; bstr && bstr[i] && i < size - 1; i++) out[i] = (char)bstr[i];
    out[i] = 0;
}

static int32_t QueryInterface(control *self, const guid *iid, void **out)
{
    if (!out) return E_POINTER;
    if (!memcmp(iid, &IID_IUnknown, sizeof(guid)) || !memcmp(iid, &IID_IDispatch, sizeof(guid)) ||
        !memcmp(iid, &IID_IXProcessControlCtl, sizeof(guid))) {
        self->refs++;
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static uint32_t AddRef(control *self) { return ++self->refs; }

/* The object is never freed: the runtime may release its wrapper more often than it added
 * references (at application domain unload), and a freed object would then be written to. */
static uint32_t Release(control *self)
{
    if (self->refs > 0) self->refs--;
    return self->refs;
}

static int32_t GetTypeInfoCount(control *self, uint32_t *count)
{
    (void)self;
    if (count) *count = 0;
    return S_OK;
}

static int32_t GetTypeInfo(control *self, uint32_t i, uint32_t lcid, void **info)
{
    (void)self; (void)i; (void)lcid;
    if (info) *info = NULL;
    return E_NOTIMPL;
}

static int32_t GetIDsOfNames(control *self, const guid *iid, void *names, uint32_t n, uint32_t lcid, void *ids)
{
    (void)self; (void)iid; (void)names; (void)n; (void)lcid; (void)ids;
    return E_NOTIMPL;
}

static int32_t Invoke(control *self, int32_t id, const guid *iid, uint32_t lcid, uint16_t flags,
                      void *params, void *result, void *excepinfo, uint32_t *arg_err)
{
    (void)self; (void)id; (void)iid; (void)lcid; (void)flags; (void)params; (void)result;
    (void)excepinfo; (void)arg_err;
    return E_NOTIMPL;
}

static int32_t SetWindowHandle(control *self, const uint16_t *name, int32_t handle)
{
    char key[64];
    narrow(name, key, sizeof key);
    for (int i = 0; i < self->windows; i++) {
        if (!strcmp(self->names[i], key)) {
            self->handles[i] = handle;
            return S_OK;
        }
    }
    if (self->windows < MAX_WINDOWS) {
        strcpy(self->names[self->windows], key);
        self->handles[self->windows++] = handle;
    }
    return S_OK;
}

static int32_t RequestScreenOptimization(control *self, const uint16_t *name)
{
    (void)name;
    self->optimizations++;
    return S_OK;
}

static const control_vtable vtable = {
    QueryInterface, AddRef, Release, GetTypeInfoCount, GetTypeInfo, GetIDsOfNames, Invoke,
    SetWindowHandle, RequestScreenOptimization
};

int32_t CoCreateInstance(const guid *clsid, void *outer, uint32_t context, const guid *iid, void **out)
{
    (void)clsid; (void)outer; (void)context;
    if (!out) return E_POINTER;
    control *c = calloc(1, sizeof *c);
    c->vtable = &vtable;
    c->refs = 1;
    int32_t hr = QueryInterface(c, iid, out);
    Release(c);
    if (hr != S_OK) free(c);
    return hr;
}
