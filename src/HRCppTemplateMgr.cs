/*
 * Implements ICppTempateMgr with only an empty public constructor and adds no members of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Sage.PL.Payroll.Interfaces.Cpp;
public class HRCppTemplateMgr : ICppTempateMgr
{
    public HRCppTemplateMgr() : base()
    {
    }
}
