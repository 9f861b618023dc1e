/*
 * STAND-IN for the Windows user32 functions that NetIUpdater and UpdateCommon call.
 * SendMessage, called from a managed thread in the caller's application domain, hands the
 * message to Mono's own WinForms message layer (System.Windows.Forms.XplatUI.SendMessage), so it
 * reaches the window's WndProc on the UI thread as on Windows; the Mono symbols come from the
 * running mono process.
 * There is no Windows window manager to hook into: the hook functions install nothing, and the
 * window functions only report success.
 */
#include <stdint.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/image.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

static MonoMethod *xplatui_send_message;

/* Finds the loaded System.Windows.Forms assembly by its name, wherever it was loaded from. */
static void find_forms(void *assembly, void *image)
{
    const char *name = mono_assembly_name_get_name(mono_assembly_get_name((MonoAssembly *)assembly));
    if (!*(MonoImage **)image && name && !strcmp(name, "System.Windows.Forms"))
        *(MonoImage **)image = mono_assembly_get_image((MonoAssembly *)assembly);
}

/* Exported by the running mono but not declared in Debian's public headers. */
void *mono_threads_enter_gc_unsafe_region(void **stackdata);
void mono_threads_exit_gc_unsafe_region(void *cookie, void **stackdata);

static int send_message(int hwnd, int msg, int wparam, int lparam)
{
    if (!xplatui_send_message) {
        MonoImage *image = NULL;
        mono_assembly_foreach((MonoFunc)find_forms, &image);
        if (!image) return 0;
        MonoMethodDesc *desc = mono_method_desc_new(
            "System.Windows.Forms.XplatUI:SendMessage(intptr,System.Windows.Forms.Msg,intptr,intptr)", 1);
        xplatui_send_message = mono_method_desc_search_in_image(desc, image);
        mono_method_desc_free(desc);
        if (!xplatui_send_message) return 0;
    }

    intptr_t h = hwnd, w = wparam, l = lparam;
    int32_t m = msg;
    void *args[4] = { &h, &m, &w, &l };
    MonoObject *exc = NULL;
    MonoObject *result = mono_runtime_invoke(xplatui_send_message, NULL, args, &exc);
    if (exc || !result) return 0;
    return (int)*(intptr_t *)mono_object_unbox(result);
}

/* A P/Invoke runs in Mono's GC-safe state: the embedding API is only called after entering the
 * runtime again, or Mono aborts when its loader lock is contended. */
int SendMessage(int hwnd, int msg, int wparam, int lparam)
{
    void *stackdata;
    void *cookie = mono_threads_enter_gc_unsafe_region(&stackdata);
    int result = send_message(hwnd, msg, wparam, lparam);
    mono_threads_exit_gc_unsafe_region(cookie, &stackdata);
    return result;
}

int SetWindowsHookEx(int id_hook, void *proc, void *instance, int thread_id)
{
    (void)id_hook; (void)proc; (void)instance; (void)thread_id;
    return 0; /* no hook installed */
}

int UnhookWindowsHookEx(int hook)
{
    (void)hook;
    return 1;
}

int CallNextHookEx(int hook, int code, void *wparam, void *lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    return 0;
}

int SetDlgItemText(void *dialog, int item, const char *text)
{
    (void)dialog; (void)item; (void)text;
    return 1;
}

int ShowWindow(void *hwnd, int cmd_show)
{
    (void)hwnd; (void)cmd_show;
    return 1;
}

void BringWindowToTop(void *hwnd)
{
    (void)hwnd;
}

void SetForegroundWindow(void *hwnd)
{
    (void)hwnd;
}
