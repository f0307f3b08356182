namespace MelbeMex
{
    /// <summary>
    /// One shared progress window for long redraws. ShowEmpty/HideEmpty bracket a whole redraw
    /// (the window shows without steps); Show/Hide bracket a counted part inside it, Next moves one
    /// step. The window closes when the outermost bracket ends.
    /// </summary>
    public static class ProgressHelper
    {
        private static FormProgress form;
        private static int emptyLevel;
        private static bool counting;

        public static void ShowEmpty()
        {
            emptyLevel++;
            if (form == null) Open(0, "");
        }

        public static void HideEmpty()
        {
            if (emptyLevel > 0) emptyLevel--;
            if (emptyLevel == 0 && !counting) Close();
        }

        public static void Show(int count, string name)
        {
            counting = true;
            if (form == null)
                Open(count, name);
            else
            {
                form.Init(count);
                form.SetCustomLabel(name);
            }
        }

        public static void Next()
        {
            if (form != null) form.Increment();
        }

        public static void Hide()
        {
            counting = false;
            if (emptyLevel == 0)
                Close();
            else if (form != null)
                form.Init(0);
        }

        private static void Open(int count, string name)
        {
            form = new FormProgress();
            form.Init(count);
            form.SetCustomLabel(name);
            form.Show(false, true);
        }

        private static void Close()
        {
            if (form == null) return;
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}
