// Stand-in for the chat SDK's native library (lilithchat) that FenvebexChatHelper imports.
#define _GNU_SOURCE
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int (*Callback)(void *ctx, unsigned type, const char *json);

// Callback types, as FenvebexChatHelper.FenvebexChatCallbackDataType numbers them.
enum { UI_QUIT = 4, UI_ENTER = 5, SHARE_MESSAGE = 9, USER_GAME_INFO = 10, SEND_NEW_MESSAGE = 11, MESSAGE_LIST = 10001 };
enum { UI_PROFILE = 9, MAX_MESSAGES = 64 };

static Callback callback;
static char *env, *locale, *device, *channel, *session, *server, *view_version, *language, *commands;
static int64_t uid;
static int translation, ui_open;
static unsigned ui_type;
static char *messages[MAX_MESSAGES];
static int message_count;

static void keep(char **field, const char *value)
{
    free(*field);
    *field = strdup(value ? value : "");
}

static void answer(unsigned type, const char *fmt, ...)
{
    char *json;
    va_list ap;
    va_start(ap, fmt);
    int n = vasprintf(&json, fmt, ap);
    va_end(ap);
    if (n < 0)
        return;
    if (callback)
        callback(NULL, type, json);
    free(json);
}

void LLCSetCallback(Callback cb) { callback = cb; }

void LLCInit(const char *server_env_id, const char *loc, const char *device_id, const char *channel_id)
{
    keep(&env, server_env_id);
    keep(&locale, loc);
    keep(&device, device_id);
    keep(&channel, channel_id);
}

void LLCSetUserInfo(int64_t user_id, const char *session_id, const char *cur_server_id)
{
    uid = user_id;
    keep(&session, session_id);
    keep(&server, cur_server_id);
}

// Opening a profile asks the game for that user's game info.
void LLCStartFenvebexChatUI(unsigned type, const char *json)
{
    ui_open = 1;
    ui_type = type;
    answer(UI_ENTER, "{\"ui_type\":%u,\"uid\":%lld,\"server_id\":\"%s\",\"locale\":\"%s\"}", type, (long long)uid,
           server ? server : "", locale ? locale : "");
    if (type == UI_PROFILE)
        answer(USER_GAME_INFO, "%s", json ? json : "");
}

void LLCCloseFenvebexChatUI(void)
{
    if (!ui_open)
        return;
    ui_open = 0;
    answer(UI_QUIT, "{\"ui_type\":%u}", ui_type);
}

// Every action sends its json as a message of the chat; the newest MAX_MESSAGES are kept.
void LLCExecuteAction(unsigned type, const char *json, const char *extra_data, int len)
{
    if (message_count == MAX_MESSAGES)
    {
        free(messages[0]);
        memmove(messages, messages + 1, sizeof(char *) * --message_count);
    }
    messages[message_count] = NULL;
    keep(&messages[message_count++], json);
    answer(SEND_NEW_MESSAGE, "%s", json ? json : "");
}

int LLCGetVersionCode(void) { return 362; }
int LLCStop(void) { return 0; }
int LLCResume(void) { return 0; }
int LLCSetIsShowTranslation(int is_show) { translation = is_show; return 0; }
int LLCSetIMViewVersion(const char *v) { keep(&view_version, v); return 0; }
int LLCSetLanguage(const char *lang) { keep(&language, lang); return 0; }
int LLCAddChatSelectCommand(const char *json) { keep(&commands, json); return 0; }

// Answers page_size kept messages from start_index on, oldest first, and the index of the next page.
void LLCGetChatMessageList(int64_t callback_id, int64_t target_id, int chat_type, int64_t start_index, int page_size,
                           int owner_type, int content_type)
{
    char *list = strdup(""), *t;
    int64_t i = start_index < 0 ? 0 : start_index;
    for (; i < message_count && i < start_index + page_size; i++, free(list), list = t)
        if (asprintf(&t, "%s%s%s", list, *list ? "," : "", messages[i]) < 0)
            return;
    answer(MESSAGE_LIST, "{\"callback_id\":%lld,\"target_id\":%lld,\"chat_type\":%d,\"start_index\":%lld,\"list\":[%s]}",
           (long long)callback_id, (long long)target_id, chat_type, (long long)i, list);
    free(list);
}

void LLCExecuteShareMessage(const char *json) { answer(SHARE_MESSAGE, "%s", json ? json : ""); }
