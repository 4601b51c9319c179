// Stand-in for the device's native input box library (EngineDll) that UICustomInputBox drives.
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*Callback)(const char *msg);

// The box the user types into: the one created last. A new box starts a new text.
static struct
{
    int uid, x, y, w, h, open;
    char keyboard[32], *text;
} box;
static Callback callback;

static void report(const char *cmd)
{
    char *msg;
    if (!callback || asprintf(&msg, "%d+++++%s+++++%s", box.uid, cmd, box.text ? box.text : "") < 0)
        return;
    callback(msg);
    free(msg);
}

void SetInputBoxCallBackFromNativeCode(Callback cb) { callback = cb; }
void InputBox_CreateNew(void) { free(box.text); memset(&box, 0, sizeof box); box.text = strdup(""); }
void InputBox_SetUid(int id) { box.uid = id; }
void InputBox_SetPos(int x, int y, int w, int h) { box.x = x; box.y = y; box.w = w; box.h = h; }
// The return key's label and action change nothing here: pressing return always ends editing.
void InputBox_SetKeyboardReturnShow(int type) { }
void InputBox_SetKeyboardReturnPressFunction(int hide) { }

// Shows the box over the field with the field's text and brings up the keyboard of that type.
void InputBox_Init(const char *content, int multiline, int x, int y, int w, int h, int alpha, int fontsize,
                   int fontcolor, const char *type)
{
    free(box.text);
    box.text = strdup(content ? content : "");
    snprintf(box.keyboard, sizeof box.keyboard, "%s", type ? type : "default");
    InputBox_SetPos(x, y, w, h);
    box.open = 1;
}

// The host's part, as a user on the device: types text at the end of the open box (DidChange), then
// presses return when asked (EndEditing; the keyboard goes and the box closes).
void InputBox_UserType(const char *text, int press_return)
{
    if (!box.open)
        return;
    if (text && *text)
    {
        char *t;
        if (asprintf(&t, "%s%s", box.text, text) < 0)
            return;
        free(box.text);
        box.text = t;
        report("DidChange");
    }
    if (press_return)
    {
        box.open = 0;
        report("EndEditing");
    }
}

// What the user sees: "uid x y w h keyboard|text" of the open box, or "" when none is open.
char *InputBox_UserView(void)
{
    char *s;
    if (!box.open)
        return strdup("");
    return asprintf(&s, "%d %d %d %d %d %s|%s", box.uid, box.x, box.y, box.w, box.h, box.keyboard, box.text) < 0 ? NULL : s;
}
