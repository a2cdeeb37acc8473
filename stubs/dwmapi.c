/* Stand-in for dwmapi.dll (Windows Desktop Window Manager), built as libdwmapi.so.
 * Only the calls Classes/Aero.cs declares: the composition switch is kept for the process,
 * as Windows keeps it until the program exits. Composition starts on. */

static int composition = 1;

/* HRESULT DwmEnableComposition(BOOL) */
int DwmEnableComposition(int enable)
{
    composition = enable != 0;
    return 0; /* S_OK */
}

/* HRESULT DwmIsCompositionEnabled(BOOL *) */
int DwmIsCompositionEnabled(int *enabled)
{
    if (!enabled)
        return (int)0x80070057; /* E_INVALIDARG */
    *enabled = composition;
    return 0;
}
