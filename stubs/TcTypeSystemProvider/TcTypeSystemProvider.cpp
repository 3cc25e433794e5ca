// Stand-in for the native TcTypeSystemProvider library behind Privalix.TwinCAT.TypeSystem: handles, strings, arrays,
// variants, string/Guid collections and the provider's simple objects; the engine's own work answers E_NOTIMPL.
#include <atomic>
#include <cctype>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <string>
#include <vector>

typedef int32_t HR;
HR notImplemented(const char *fn); // also answers every declared function this file leaves out (Unmodelled.cpp)
namespace { // everything but the extern "C" functions stays internal
enum : HR { S_OK = 0, E_NOTIMPL = (HR)0x80004001, E_NOINTERFACE = (HR)0x80004002, E_POINTER = (HR)0x80004003,
            E_FAIL = (HR)0x80004005, E_INVALIDARG = (HR)0x80070057, E_OUTOFMEMORY = (HR)0x8007000E };
enum : uint16_t { VT_EMPTY = 0, VT_I2 = 2, VT_I4, VT_R4, VT_R8, VT_CY, VT_DATE, VT_BSTR, VT_DISPATCH, VT_BOOL = 11,
                  VT_VARIANT, VT_UNKNOWN, VT_I1 = 16, VT_UI1, VT_UI2, VT_UI4, VT_I8, VT_UI8, VT_INT, VT_UINT,
                  VT_ARRAY = 0x2000, VT_BYREF = 0x4000 };

struct Guid { uint8_t b[16]; bool operator==(const Guid &o) const { return !memcmp(b, o.b, 16); } };
static Guid G(const char *s) // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" in the byte order of System.Guid
{
    static const int pos[16] = {6, 4, 2, 0, 11, 9, 16, 14, 19, 21, 24, 26, 28, 30, 32, 34};
    Guid g;
    for (int i = 0; i < 16; i++) { char h[3] = {s[pos[i]], s[pos[i] + 1], 0}; g.b[i] = (uint8_t)strtoul(h, nullptr, 16); }
    return g;
}
static const Guid IID_IUnknown = G("00000000-0000-0000-C000-000000000046");

// errors: the last refusal's text is kept per thread for ErrorMessage
static thread_local HR lastHr;
static thread_local std::string lastMsg;
static HR fail(HR hr, const std::string &msg) { lastHr = hr; lastMsg = msg; return hr; }

// string handles: [int32 byte length][bytes][0][0]
static char *newStr(const char *p, int n)
{
    char *m = (char *)malloc(4 + n + 2);
    if (!m) return nullptr;
    memcpy(m, &n, 4);
    if (n) memcpy(m + 4, p, n);
    m[4 + n] = m[5 + n] = 0;
    return m + 4;
}
static char *newStr(const std::string &s) { return newStr(s.data(), (int)s.size()); }
static int strLen(const char *s) { return s ? *(const int32_t *)(s - 4) : 0; }
static std::string str(const char *s) { return s ? std::string(s, strLen(s)) : std::string(); }
static void freeStr(char *s) { if (s) free(s - 4); }

// objects: reference counted, each answering IUnknown and its own interface
struct Obj
{
    std::atomic<int> refs{1};
    Guid iid;
    explicit Obj(const Guid &i) : iid(i) {}
    virtual ~Obj() {}
};
static int addRef(Obj *o) { return o ? ++o->refs : 0; }
static int release(Obj *o)
{
    if (!o) return 0;
    int n = --o->refs;
    if (n == 0) delete o;
    return n;
}

// arrays: 16-byte header [int32 count][uint16 vt] in front of the element data
struct Var { uint16_t vt, res[3]; union { int64_t i64; double d; void *p; int16_t b; }; uint64_t pad; };
static_assert(sizeof(Var) == 24, "VARIANT is 24 bytes");
static int elemSize(uint16_t vt)
{
    switch (vt) {
    case VT_I1: case VT_UI1: return 1;
    case VT_I2: case VT_UI2: case VT_BOOL: return 2;
    case VT_I4: case VT_UI4: case VT_R4: case VT_INT: case VT_UINT: return 4;
    case VT_I8: case VT_UI8: case VT_R8: case VT_CY: case VT_DATE: return 8;
    case VT_BSTR: case VT_UNKNOWN: case VT_DISPATCH: return sizeof(void *);
    case VT_VARIANT: return sizeof(Var);
    default: return 0;
    }
}
static char *newArr(uint16_t vt, int count)
{
    int es = elemSize(vt);
    if (!es || count < 0) return nullptr;
    char *m = (char *)calloc(1, 16 + (size_t)es * count);
    if (!m) return nullptr;
    memcpy(m, &count, 4);
    memcpy(m + 4, &vt, 2);
    return m + 16;
}
static int arrLen(const char *a) { return a ? *(const int32_t *)(a - 16) : 0; }
static uint16_t arrVt(const char *a) { return *(const uint16_t *)(a - 12); }
static void clearVar(Var *v);
static void freeArr(char *a)
{
    if (!a) return;
    uint16_t vt = arrVt(a);
    for (int i = 0; i < arrLen(a); i++) {
        if (vt == VT_BSTR) freeStr(((char **)a)[i]);
        else if (vt == VT_UNKNOWN || vt == VT_DISPATCH) release(((Obj **)a)[i]);
        else if (vt == VT_VARIANT) clearVar((Var *)a + i);
    }
    free(a - 16);
}
static void copyVar(Var *d, const Var *s);
static char *copyArr(const char *a)
{
    if (!a) return nullptr;
    uint16_t vt = arrVt(a);
    int n = arrLen(a);
    char *c = newArr(vt, n);
    if (!c) return nullptr;
    for (int i = 0; i < n; i++) {
        if (vt == VT_BSTR) ((char **)c)[i] = newStr(str(((char **)a)[i]));
        else if (vt == VT_UNKNOWN || vt == VT_DISPATCH) addRef(((Obj **)c)[i] = ((Obj **)a)[i]);
        else if (vt == VT_VARIANT) copyVar((Var *)c + i, (const Var *)a + i);
    }
    if (vt != VT_BSTR && vt != VT_UNKNOWN && vt != VT_DISPATCH && vt != VT_VARIANT) memcpy(c, a, (size_t)n * elemSize(vt));
    return c;
}
template <class T> static char *toArr(uint16_t vt, const std::vector<T> &v)
{
    char *a = newArr(vt, (int)v.size());
    if (a && !v.empty()) memcpy(a, v.data(), v.size() * sizeof(T));
    return a;
}
static char *toArr(const std::vector<std::string> &v)
{
    char *a = newArr(VT_BSTR, (int)v.size());
    for (size_t i = 0; a && i < v.size(); i++) ((char **)a)[i] = newStr(v[i]);
    return a;
}

// variants: a variant owns its string, array or object reference; by-ref values are borrowed
static void clearVar(Var *v)
{
    if (!(v->vt & VT_BYREF)) {
        if (v->vt & VT_ARRAY) freeArr((char *)v->p);
        else if (v->vt == VT_BSTR) freeStr((char *)v->p);
        else if (v->vt == VT_UNKNOWN || v->vt == VT_DISPATCH) release((Obj *)v->p);
    }
    memset(v, 0, sizeof(Var));
}
static void copyVar(Var *d, const Var *s)
{
    clearVar(d);
    *d = *s;
    if (s->vt & VT_BYREF) return;
    if (s->vt & VT_ARRAY) d->p = copyArr((const char *)s->p);
    else if (s->vt == VT_BSTR) d->p = newStr(str((const char *)s->p));
    else if (s->vt == VT_UNKNOWN || s->vt == VT_DISPATCH) addRef((Obj *)s->p);
}

// the objects of the provider
typedef int32_t (*OnReportLog)(void *ctx, void *sender, uint32_t mask, const char *msg);
typedef int32_t (*OnType)(void *ctx, void *sender, void *arg);
struct TypeSystem;
struct Connection : Obj
{
    TypeSystem *ts; void *ctx; OnReportLog log;
    Connection(TypeSystem *t, void *c, OnReportLog l) : Obj(IID_IUnknown), ts(t), ctx(c), log(l) {}
    ~Connection();
};
struct TypeSystem : Obj
{
    int32_t target; std::string name; std::vector<Connection *> conns;
    TypeSystem(int32_t t, const std::string &n) : Obj(G("9fd01f8b-84b9-cc5c-08ca-4d57232630ad")), target(t), name(n) {}
    ~TypeSystem() { for (auto c : conns) c->ts = nullptr; }
};
Connection::~Connection()
{
    if (!ts) return;
    for (size_t i = 0; i < ts->conns.size(); i++)
        if (ts->conns[i] == this) { ts->conns.erase(ts->conns.begin() + i); break; }
}
struct Collection : Obj
{
    std::vector<std::string> strs; std::vector<Guid> guids;
    using Obj::Obj;
    Collection *clone() const { Collection *c = new Collection(iid); c->strs = strs; c->guids = guids; return c; }
};
struct Index : Obj { std::vector<int64_t> idx; Index() : Obj(G("f4738df3-cacc-355d-0bb5-e3ccc9c1e44b")) {} };
struct IndexRange : Obj { std::vector<int64_t> lb, ub; IndexRange() : Obj(G("da2b809a-4226-ccf9-2bfd-2d19a67413bd")) {} };
struct LangTxt : Obj
{
    std::string text, id; std::vector<std::string> trs; std::vector<uint32_t> lcids;
    LangTxt() : Obj(G("2aa540f8-9adf-a245-1f1e-891027ba03c7")) {}
};
struct Nvp : Obj
{
    std::string name; Var value{};
    Nvp() : Obj(G("00c6f174-d31e-d89e-c5f1-c4d4f362a644")) {}
    ~Nvp() { clearVar(&value); }
};

// class id -> interface id of the classes CreateHandle makes (the provider and the collections)
static const char *const classes[][2] = {
    {"E809C538-AC61-5E6B-75E4-E42434C04EDA", "f40096df-e244-2d6f-7349-07fa600aab73"}, // provider
    {"0048C977-6EFD-5D57-9EFA-2D967DA6B929", "a4b1e363-28fd-4c96-2e60-c57c397d61db"}, // Guid collection
    {"8A1957AE-834D-B551-F8AE-5A7C60A415C3", "b38f77d7-93c0-0b0c-97f5-c5a9f532599a"}, // string collection
    {"08028F1A-FAA3-5CC4-9082-1AACD299D9DE", "bb93e1ec-884b-21ac-1be2-4c67c836d45b"},
    {"BD866AA9-A49F-2CCD-D68D-F0C8EB3EFC3F", "96988a2e-2027-601b-4f97-a599a27d5983"},
    {"68E4B8C4-3766-0612-A87B-D60CB3FE7D3E", "5a4b0fb0-7bac-582b-c647-28a8648543c8"},
    {"50EE9941-9A87-17D1-B101-A621B3BC2A50", "55a83918-b4a7-b6c6-088d-077edfbc690a"},
    {"1DB0AC1E-392E-367D-B692-EDBD08AC931E", "9ab91d42-1837-97d0-1289-aaa2ead22268"},
    {"817A455C-6F2B-3A90-DDB9-A1F52D5762F2", "3fac9309-d050-c467-ba7c-9ebf3a5da20e"},
    {"32A5213A-583B-DAD5-7B82-E885CBA21C0D", "b70824e7-c18a-ba0d-bf6a-89672367cba1"},
    {"233A6D9B-3D70-9124-7087-F9991DA5B356", "73988dc5-0c47-585a-36cc-0edcc4edefa5"},
    {"48BF2B69-D813-3D01-3CA3-1BDBBDAF4B18", "b218cc8b-4233-176e-f3c8-32e38dc8382c"},
    {"41D191D3-348B-A73B-11AA-3DC0EEAA4B81", "c2a95c69-89dd-485d-a3a1-3d036384bd9c"},
    {"E161080B-0668-61FF-B44E-FC2FD12F3E92", "4a5ecee4-8621-b44d-cfe0-822025234b14"},
    {"3FE6737B-B8A1-F60E-C7FE-10F0A18A1856", "d49aa226-a1e6-90bc-f3aa-2efea0423989"},
    {"D4C3916C-9607-C84B-A9D0-FB62D7E1EFB3", "0e456c8e-2993-0e1d-32d7-6a0b377d7bf5"},
    {"63755922-5FEB-5236-5A74-7C7ED521B18F", "27ae6c94-4dab-6fa8-c5de-cbacdd632a64"},
    {"1C0A92AC-0D58-DF3F-373C-9F6971DE8EB7", "e7620451-2446-887c-a26c-ab3f97374ac8"},
    {"AAFD458A-1A48-D122-41FC-980A41DB194E", "a5d2a0f8-7642-9b20-6fd7-6b5d8772f7c6"},
    {"C1E1AFCF-99FB-5E60-17A4-EE222C04EA9C", "c6ad08aa-390f-72ed-fe17-63fdbb74d91f"},
    {"3AB1C03E-29FE-31C1-2BDE-4E1BF2BEB890", "8bf6a10d-d747-0ffa-67fd-6a0ca29f174e"},
    {"46D6FA9B-9C14-27F6-3553-A5996A7EED83", "4c100976-db73-ce76-d7cb-33387933775a"},
    {"29EF0166-E0E0-F228-D771-78E89ECD78D7", "950a84aa-0c20-9b28-d899-90db4331a90a"}};
static Obj *make(int cls) { return cls ? (Obj *)new Collection(G(classes[cls][1])) : new Obj(G(classes[0][1])); }

static HR out(void **o, Obj *v) { *o = v; return S_OK; }
static HR range(int i, size_t n)
{
    return i >= 0 && (size_t)i < n ? S_OK : fail(E_INVALIDARG, "index " + std::to_string(i) + " is out of range (size " + std::to_string(n) + ")");
}
// engine work: refused, and reported to the type system's OnReportLog listeners
static HR refuse(TypeSystem *ts, const char *fn)
{
    HR hr = notImplemented(fn);
    char *m = newStr(lastMsg);
    std::vector<std::pair<void *, OnReportLog>> cs; // a handler may unsubscribe while it runs
    for (auto c : ts->conns) cs.emplace_back(c->ctx, c->log);
    for (auto &c : cs) if (c.second) c.second(c.first, ts, 3 /* TC_EVENT_SEVERITY_ERROR */, m);
    freeStr(m);
    return hr;
}

// string and Guid collections: an item range lBound..uBound counts both ends
static HR itemRange(int lb, int ub, size_t n)
{
    if (lb >= 0 && lb <= ub && (size_t)ub < n) return S_OK;
    return fail(E_INVALIDARG, "range " + std::to_string(lb) + ".." + std::to_string(ub) + " is outside the collection (size " + std::to_string(n) + ")");
}
template <class T> static HR setItem(Collection *c, std::vector<T> Collection::*items, int i, const T &v)
{
    HR hr = range(i, (c->*items).size());
    if (hr == S_OK) (c->*items)[i] = v;
    return hr;
}
template <class T> static HR removeItem(Collection *c, std::vector<T> Collection::*items, const T &v, const std::string &shown)
{
    auto &list = c->*items;
    for (size_t i = 0; i < list.size(); i++)
        if (list[i] == v) { list.erase(list.begin() + i); return S_OK; }
    return fail(E_INVALIDARG, "RemoveItem: " + shown + " is not in the collection");
}
template <class T> static HR getRange(Collection *c, std::vector<T> Collection::*items, int lb, int ub, void **o)
{
    *o = nullptr;
    HR hr = itemRange(lb, ub, (c->*items).size());
    if (hr < 0) return hr;
    Collection *r = new Collection(c->iid);
    (r->*items).assign((c->*items).begin() + lb, (c->*items).begin() + ub + 1);
    return out(o, r);
}
template <class T> static HR removeRange(Collection *c, std::vector<T> Collection::*items, int lb, int ub)
{
    HR hr = itemRange(lb, ub, (c->*items).size());
    if (hr == S_OK) (c->*items).erase((c->*items).begin() + lb, (c->*items).begin() + ub + 1);
    return hr;
}
static std::string lower(std::string s) { for (auto &ch : s) ch = (char)tolower((unsigned char)ch); return s; }
static std::string guidText(const Guid &g) // {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}
{
    const uint8_t *b = g.b;
    char t[39];
    snprintf(t, sizeof t, "{%02X%02X%02X%02X-%02X%02X-%02X%02X-%02X%02X-%02X%02X%02X%02X%02X%02X}", b[3], b[2], b[1], b[0], b[5], b[4],
             b[7], b[6], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
    return t;
}

// index ranges: a flat index counts the elements in row-major order (the last dimension varies fastest)
static HR indexIn(IndexRange *r, Obj *o, Index **x)
{
    *x = dynamic_cast<Index *>(o);
    if (!*x) return fail(o ? E_INVALIDARG : E_POINTER, "the argument is no index");
    if ((*x)->idx.size() != r->lb.size()) return fail(E_INVALIDARG, "the index has " + std::to_string((*x)->idx.size()) + " dimensions, the range " + std::to_string(r->lb.size()));
    return S_OK;
}
static int64_t extent(const IndexRange *r, size_t i) { return r->ub[i] - r->lb[i] + 1; }
static bool inBounds(IndexRange *r, const std::vector<int64_t> &idx)
{
    for (size_t i = 0; i < idx.size(); i++)
        if (idx[i] < r->lb[i] || idx[i] > r->ub[i]) return false;
    return true;
}

} // namespace

HR notImplemented(const char *fn) { return fail(E_NOTIMPL, std::string(fn) + ": engine work that the TcTypeSystemProvider stand-in does not implement"); }

extern "C" {
// handles
int32_t TcTypeSystemLib_AddHandle(Obj *o) { return addRef(o); }
int32_t TcTypeSystemLib_ReleaseHandle(Obj *o) { return release(o); }
HR TcTypeSystemLib_CreateHandle(Guid clsid, void **o)
{
    *o = nullptr;
    for (int i = 0; i < (int)(sizeof classes / sizeof *classes); i++)
        if (G(classes[i][0]) == clsid) return out(o, make(i));
    return fail(E_INVALIDARG, "no class with this class id");
}
HR TcTypeSystemLib_QueryInterface(Obj *o, Guid iid, void **r)
{
    *r = nullptr;
    if (!o) return E_POINTER;
    if (!(iid == IID_IUnknown || iid == o->iid)) return E_NOINTERFACE;
    addRef(o);
    return out(r, o);
}
HR TcTypeSystemLib_ErrorMessage(HR hr, char **s)
{
    const char *m = nullptr;
    switch (hr) {
    case E_NOTIMPL: m = "Not implemented"; break;
    case E_NOINTERFACE: m = "No such interface supported"; break;
    case E_POINTER: m = "Invalid pointer"; break;
    case E_FAIL: m = "Unspecified error"; break;
    case E_INVALIDARG: m = "One or more arguments are invalid"; break;
    case E_OUTOFMEMORY: m = "Out of memory"; break;
    }
    *s = !m ? nullptr : newStr(hr == lastHr && !lastMsg.empty() ? lastMsg : std::string(m));
    return m ? S_OK : E_INVALIDARG;
}

// strings, arrays, variants
char *TcTypeSystemLib_CreateStringHandle(const char *data, int32_t n) { return newStr(data, n); }
void TcTypeSystemLib_ReleaseStringHandle(char *s) { freeStr(s); }
int32_t TcTypeSystemLib_StringHandleByteLength(const char *s) { return strLen(s); }
char *TcTypeSystemLib_CreateArrayHandle(uint16_t vt, int32_t count) { return newArr(vt, count); }
void TcTypeSystemLib_DestroyArrayHandle(char *a) { freeArr(a); }
int32_t TcTypeSystemLib_GetArrayHandleLength(const char *a) { return arrLen(a); }
void TcTypeSystemLib_CopyDataMemory(void *dest, const void *src, int32_t n) { if (n > 0) memcpy(dest, src, n); }
Var *TcTypeSystemLib_CreateVariantHandle() { return (Var *)calloc(1, sizeof(Var)); }
void TcTypeSystemLib_ClearVariantHandle(Var *v) { if (v) clearVar(v); }
void TcTypeSystemLib_ReleaseVariantHandle(Var *v) { if (v) { clearVar(v); free(v); } }
static Obj **member(void *c, uint16_t cvt, int index, HR *hr)
{
    *hr = S_OK;
    if (!c) { *hr = E_POINTER; return nullptr; }
    if (cvt == VT_VARIANT) {
        Var *v = (Var *)c;
        if (v->vt == VT_UNKNOWN || v->vt == VT_DISPATCH || v->vt == VT_EMPTY) return (Obj **)&v->p;
    } else if (cvt == VT_ARRAY && (arrVt((char *)c) == VT_UNKNOWN || arrVt((char *)c) == VT_DISPATCH)) {
        if ((*hr = range(index, arrLen((char *)c))) < 0) return nullptr;
        return (Obj **)c + index;
    }
    *hr = fail(E_INVALIDARG, "the container holds no object handles");
    return nullptr;
}
HR TcTypeSystemLib_GetHandleMember(void *c, uint16_t cvt, int32_t, int32_t index, void **h)
{
    HR hr;
    Obj **m = member(c, cvt, index, &hr);
    *h = m ? *m : nullptr;
    addRef((Obj *)*h);
    return hr;
}
HR TcTypeSystemLib_SetHandleMember(void *c, uint16_t cvt, Obj *h, int32_t mvt, int32_t index)
{
    HR hr;
    Obj **m = member(c, cvt, index, &hr);
    if (!m) return hr;
    addRef(h);
    release(*m);
    *m = h;
    if (cvt == VT_VARIANT) ((Var *)c)->vt = (uint16_t)mvt;
    return S_OK;
}

// the provider
HR ITcTypeSystemProvider_CreateTypeSystem(Obj *, int32_t target, const char *name, void **o) { return out(o, new TypeSystem(target, str(name))); }
HR ITcTypeSystemProvider_CreateStringCollection(Obj *, void **o) { return out(o, make(2)); }
HR ITcTypeSystemProvider_CreateGuidCollection(Obj *, void **o) { return out(o, make(1)); }
HR ITcTypeSystemProvider_CreateIndex(Obj *, int32_t dim, const int64_t *idx, int32_t n, void **o)
{
    *o = nullptr;
    if (dim < 1 || (n && n != dim)) return fail(E_INVALIDARG, "CreateIndex: " + std::to_string(n) + " indices for dimension " + std::to_string(dim));
    Index *x = new Index();
    x->idx.assign(dim, 0);
    if (n) x->idx.assign(idx, idx + n);
    return out(o, x);
}
HR ITcTypeSystemProvider_CreateIndexRange(Obj *, int32_t dim, const int64_t *lb, int32_t nl, const int64_t *ub, int32_t nu, void **o)
{
    *o = nullptr;
    if (dim < 1 || nl != dim || nu != dim) return fail(E_INVALIDARG, "CreateIndexRange: bounds must have as many entries as the dimension");
    for (int i = 0; i < dim; i++)
        if (lb[i] > ub[i]) return fail(E_INVALIDARG, "CreateIndexRange: lower bound above upper bound in dimension " + std::to_string(i));
    IndexRange *r = new IndexRange();
    r->lb.assign(lb, lb + nl);
    r->ub.assign(ub, ub + nu);
    return out(o, r);
}
HR ITcTypeSystemProvider_CreateLangTxt(Obj *, const char *text, const char *id, char **tts, int32_t nt, const uint32_t *lcids, int32_t nl, void **o)
{
    *o = nullptr;
    if (nt != nl) return fail(E_INVALIDARG, "CreateLangTxt: translations and locale ids differ in count");
    LangTxt *l = new LangTxt();
    l->text = str(text);
    l->id = str(id);
    for (int i = 0; i < nt; i++) l->trs.push_back(str(tts[i]));
    l->lcids.assign(lcids, lcids + nl);
    return out(o, l);
}
HR ITcTypeSystemProvider_CreateNvp(Obj *, const char *name, const Var *value, void **o)
{
    Nvp *n = new Nvp();
    n->name = str(name);
    if (value) copyVar(&n->value, value);
    return out(o, n);
}

// type system
HR ITcTypeSystemEx_get_Name(TypeSystem *t, char **s) { *s = newStr(t->name); return S_OK; }
HR ITcTypeSystemEx_get_Target(TypeSystem *t, int32_t *v) { *v = t->target; return S_OK; }
HR ITcTypeSystemEx_LoadTypesFromXmlFile(TypeSystem *t, const char *, int32_t *n) { *n = 0; return refuse(t, "ITcTypeSystemEx_LoadTypesFromXmlFile"); }
HR ITcTypeSystemEx_LoadTypesFromXmlString(TypeSystem *t, const char *, const char *, int32_t *n) { *n = 0; return refuse(t, "ITcTypeSystemEx_LoadTypesFromXmlString"); }
HR ITcTypeSystemEvents_Advise(TypeSystem *t, void *ctx, OnReportLog log, OnType, OnType, void **c)
{
    Connection *x = new Connection(t, ctx, log);
    t->conns.push_back(x);
    return out(c, x);
}

// string and Guid collections
HR ITcStringCollection_get_Size(Collection *c, int32_t *n) { *n = (int32_t)c->strs.size(); return S_OK; }
HR ITcStringCollection_get_Item(Collection *c, int32_t i, char **s)
{
    *s = nullptr;
    HR hr = range(i, c->strs.size());
    if (hr == S_OK) *s = newStr(c->strs[i]);
    return hr;
}
HR ITcStringCollection_AddItem(Collection *c, const char *s) { c->strs.push_back(str(s)); return S_OK; }
HR ITcStringCollection_RemoveItem(Collection *c, const char *s) { return removeItem(c, &Collection::strs, str(s), "'" + str(s) + "'"); }
HR ITcStringCollection_Clone(Collection *c, void **o) { return out(o, c->clone()); }
HR ITcStringCollection_SetItem(Collection *c, int32_t i, const char *s) { return setItem(c, &Collection::strs, i, str(s)); }
HR ITcStringCollection_LookupItem(Collection *c, const char *key, char **s) // matched without regard to case
{
    *s = nullptr;
    std::string k = lower(str(key));
    for (auto &item : c->strs)
        if (lower(item) == k) { *s = newStr(item); return S_OK; }
    return fail(E_INVALIDARG, "LookupItem: '" + str(key) + "' is not in the collection");
}
HR ITcStringCollection_RemoveAll(Collection *c) { c->strs.clear(); return S_OK; }
HR ITcStringCollection_RemoveItemRange(Collection *c, int32_t lb, int32_t ub) { return removeRange(c, &Collection::strs, lb, ub); }
HR ITcStringCollection_GetItemRange(Collection *c, int32_t lb, int32_t ub, void **o) { return getRange(c, &Collection::strs, lb, ub, o); }
HR ITcStringCollection_ToStringArray(Collection *c, char **a) { *a = toArr(c->strs); return S_OK; }
HR ITcGuidCollection_get_Size(Collection *c, int32_t *n) { *n = (int32_t)c->guids.size(); return S_OK; }
HR ITcGuidCollection_get_Item(Collection *c, int32_t i, Guid *g)
{
    HR hr = range(i, c->guids.size());
    *g = hr == S_OK ? c->guids[i] : Guid{};
    return hr;
}
HR ITcGuidCollection_AddItem(Collection *c, Guid g) { c->guids.push_back(g); return S_OK; }
HR ITcGuidCollection_Clone(Collection *c, void **o) { return out(o, c->clone()); }
HR ITcGuidCollection_SetItem(Collection *c, int32_t i, Guid g) { return setItem(c, &Collection::guids, i, g); }
HR ITcGuidCollection_LookupItem(Collection *c, Guid g, Guid *r)
{
    for (auto &item : c->guids)
        if (item == g) { *r = item; return S_OK; }
    *r = Guid{};
    return fail(E_INVALIDARG, "LookupItem: " + guidText(g) + " is not in the collection");
}
HR ITcGuidCollection_RemoveItem(Collection *c, Guid g) { return removeItem(c, &Collection::guids, g, guidText(g)); }
HR ITcGuidCollection_RemoveAll(Collection *c) { c->guids.clear(); return S_OK; }
HR ITcGuidCollection_RemoveItemRange(Collection *c, int32_t lb, int32_t ub) { return removeRange(c, &Collection::guids, lb, ub); }
HR ITcGuidCollection_GetItemRange(Collection *c, int32_t lb, int32_t ub, void **o) { return getRange(c, &Collection::guids, lb, ub, o); }
HR ITcGuidCollection_ToStringArray(Collection *c, char **a)
{
    std::vector<std::string> t;
    for (auto &g : c->guids) t.push_back(guidText(g));
    *a = toArr(t);
    return S_OK;
}

// index, index range, language text, name-value pair
HR ITcIndex_get_Dimension(Index *x, int32_t *d) { *d = (int32_t)x->idx.size(); return S_OK; }
HR ITcIndex_get_Indices(Index *x, char **a) { *a = toArr(VT_I8, x->idx); return S_OK; }
HR ITcIndex_put_Indices(Index *x, const int64_t *idx, int32_t n)
{
    if ((size_t)n != x->idx.size()) return fail(E_INVALIDARG, "put_Indices: " + std::to_string(n) + " indices for dimension " + std::to_string(x->idx.size()));
    x->idx.assign(idx, idx + n);
    return S_OK;
}
HR ITcIndex_GetIndexAt(Index *x, int32_t dim, int64_t *v)
{
    HR hr = range(dim, x->idx.size());
    *v = hr == S_OK ? x->idx[dim] : 0;
    return hr;
}
HR ITcIndex_SetIndexAt(Index *x, int32_t dim, int64_t v)
{
    HR hr = range(dim, x->idx.size());
    if (hr == S_OK) x->idx[dim] = v;
    return hr;
}
HR ITcIndex_Clone(Index *x, void **o)
{
    Index *c = new Index();
    c->idx = x->idx;
    return out(o, c);
}
HR ITcIndexRange_get_Dimension(IndexRange *r, int32_t *d) { *d = (int32_t)r->lb.size(); return S_OK; }
HR ITcIndexRange_get_lBound(IndexRange *r, char **a) { *a = toArr(VT_I8, r->lb); return S_OK; }
HR ITcIndexRange_get_uBound(IndexRange *r, char **a) { *a = toArr(VT_I8, r->ub); return S_OK; }
HR ITcIndexRange_get_ElementCount(IndexRange *r, int64_t *n)
{
    *n = 1;
    for (size_t i = 0; i < r->lb.size(); i++) *n *= extent(r, i);
    return S_OK;
}
HR ITcIndexRange_get_Extent(IndexRange *r, char **a)
{
    std::vector<int64_t> e;
    for (size_t i = 0; i < r->lb.size(); i++) e.push_back(extent(r, i));
    *a = toArr(VT_I8, e);
    return S_OK;
}
HR ITcIndexRange_GetIndex(IndexRange *r, int64_t flat, void **o)
{
    *o = nullptr;
    int64_t n;
    ITcIndexRange_get_ElementCount(r, &n);
    if (flat < 0 || flat >= n) return fail(E_INVALIDARG, "GetIndex: flat index " + std::to_string(flat) + " is outside the range (" + std::to_string(n) + " elements)");
    Index *x = new Index();
    x->idx.resize(r->lb.size());
    for (size_t i = r->lb.size(); i-- > 0;) {
        x->idx[i] = r->lb[i] + flat % extent(r, i);
        flat /= extent(r, i);
    }
    return out(o, x);
}
HR ITcIndexRange_ToFlatIndex(IndexRange *r, Obj *o, int64_t *flat)
{
    *flat = 0;
    Index *x;
    HR hr = indexIn(r, o, &x);
    if (hr < 0) return hr;
    if (!inBounds(r, x->idx)) return fail(E_INVALIDARG, "ToFlatIndex: the index lies outside the range");
    for (size_t i = 0; i < x->idx.size(); i++) *flat = *flat * extent(r, i) + x->idx[i] - r->lb[i];
    return S_OK;
}
HR ITcIndexRange_CheckBoundsIndex(IndexRange *r, Obj *o, int32_t *in)
{
    *in = 0;
    Index *x;
    HR hr = indexIn(r, o, &x);
    if (hr == S_OK) *in = inBounds(r, x->idx);
    return hr;
}
HR ITcIndexRange_CheckBoundsRange(IndexRange *r, Obj *o, int32_t *in)
{
    *in = 0;
    IndexRange *s = dynamic_cast<IndexRange *>(o);
    if (!s) return fail(o ? E_INVALIDARG : E_POINTER, "the argument is no index range");
    if (s->lb.size() != r->lb.size()) return fail(E_INVALIDARG, "the ranges differ in dimension");
    *in = inBounds(r, s->lb) && inBounds(r, s->ub);
    return S_OK;
}
HR ITcIndexRange_Clone(IndexRange *r, void **o)
{
    IndexRange *c = new IndexRange();
    c->lb = r->lb;
    c->ub = r->ub;
    return out(o, c);
}
HR ITcLangTxt_get_Text(LangTxt *l, char **s) { *s = newStr(l->text); return S_OK; }
HR ITcLangTxt_get_TextId(LangTxt *l, char **s) { *s = newStr(l->id); return S_OK; }
HR ITcLangTxt_get_Translations(LangTxt *l, char **a) { *a = toArr(l->trs); return S_OK; }
HR ITcLangTxt_get_TranslationsLcIds(LangTxt *l, char **a) { *a = toArr(VT_UI4, l->lcids); return S_OK; }
HR ITcLangTxt_GetTranslation(LangTxt *l, uint32_t lcid, char **s)
{
    *s = nullptr;
    for (size_t i = 0; i < l->lcids.size(); i++)
        if (l->lcids[i] == lcid) { *s = newStr(l->trs[i]); return S_OK; }
    return fail(E_INVALIDARG, "GetTranslation: no translation for LcId " + std::to_string(lcid));
}
HR ITcLangTxt_get_MayBeTranslated(LangTxt *l, int32_t *v) { *v = !l->id.empty(); return S_OK; } // a text id names it for translation
HR ITcNvp_get_Name(Nvp *n, char **s) { *s = newStr(n->name); return S_OK; }
HR ITcNvp_get_Value(Nvp *n, Var *v) { copyVar(v, &n->value); return S_OK; }
HR ITcNvp_put_Value(Nvp *n, const Var *v) { copyVar(&n->value, v); return S_OK; }
HR ITcNvp_Clone(Nvp *n, void **o)
{
    Nvp *c = new Nvp();
    c->name = n->name;
    copyVar(&c->value, &n->value);
    return out(o, c);
}
}
