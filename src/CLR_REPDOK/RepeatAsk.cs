/*
 * Keeps a static list of MessengerRepeatAskScope objects, each created for a message id with or
 * without an extra question. The scopes stay open until RemoveAll, which disposes them from the
 * newest to the oldest and empties the list.
 */
using System;
using System.Collections.Generic;
using Sage.PL;

namespace CLR_REPDOK
{
    internal class RepeatAsk
    {
        private static readonly List<MessengerRepeatAskScope> askScopeList = new List<MessengerRepeatAskScope>();

        public static void Add(Guid messageId, string personalizedExtraQuestion)
        {
            askScopeList.Add(new MessengerRepeatAskScope(messageId, personalizedExtraQuestion));
        }

        public static void Add(Guid messageId)
        {
            askScopeList.Add(new MessengerRepeatAskScope(messageId));
        }

        public static void RemoveAll()
        {
            int count = askScopeList.Count;
            while (count > 0)
            {
                ((IDisposable)askScopeList[count - 1]).Dispose();
                askScopeList.RemoveAt(count - 1);
                count--;
            }
        }
    }
}
