/*
 * Keeps one application-wide ShowXY display flag in a lazily created single instance; callers
 * reach it through Instance and read or set the flag there.
 */
using System;

namespace PdfDjvuBookmarker
{
    class ColumnContentSingletone
    {
        private static object syncRoot = new Object();
        private static volatile ColumnContentSingletone instance;
        private bool _showXY;

        private ColumnContentSingletone()
        {
        }

        public static ColumnContentSingletone Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists, and the inner check
                // under syncRoot stops two threads that both saw null from each creating one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new ColumnContentSingletone();
                    }
                }

                return instance;
            }
        }

        public bool ShowXY
        {
            get { return _showXY; }
            set { _showXY = value; }
        }
    }
}
