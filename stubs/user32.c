/* Stand-in for Windows' user32.dll: a hookable mouse_event. */
typedef void (*handler)(unsigned, unsigned, unsigned, unsigned, void *);
static handler hook;
static __thread int skip;

void SetHook(handler callback)
{
    hook = callback;
}

void ExcludeThread(void)
{
    skip = 1;
}

void mouse_event(unsigned flags, unsigned dx, unsigned dy, unsigned data, void *info)
{
    if (hook && !skip)
    {
        skip = 1;
        hook(flags, dx, dy, data, info);
        skip = 0;
    }
}
