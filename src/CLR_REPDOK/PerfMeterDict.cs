/*
 * Keeps a static stack of PerformanceMeterScope objects. Push opens a scope and Pop disposes the
 * newest one, so calls must pair and nest; Pop on an empty stack does nothing.
 */
using System;
using System.Collections.Generic;
using Sage.PL.Tools;

namespace CLR_REPDOK
{
    class PerfMeterDict
    {
        private static readonly List<PerformanceMeterScope> _pmList = new List<PerformanceMeterScope>();

        public static void Push(string operation, string additionalInfo)
        {
            _pmList.Add(new PerformanceMeterScope(operation, additionalInfo));
        }

        public static void Pop()
        {
            if (_pmList.Count>0)
            {
                ((IDisposable)_pmList[_pmList.Count-1]).Dispose();
                _pmList.RemoveAt(_pmList.Count-1);
            }
        }
    }
}
