/*
 * Defines a private holder that pairs an enumerator routine with a completion test. The
 * constructor sets those two, while ContinueWith has only a private setter and is left null.
 */
using System;
using System.Collections;

namespace GameAnalyticsSDK
{
    public static class GA_ContinuationManager
    {
        private class EditorCoroutine
        {
            #region properties
            public IEnumerator Routine { get; private set; }
            public Func<bool> Done { get; private set; }
            public Action ContinueWith { get; private set; }
            #endregion

            public EditorCoroutine(IEnumerator routine, Func<bool> done)
            {
                Routine = routine;
                Done = done;
            }
        }

    }
}
