/*
 * Implements ICppUserMgr with only an empty public constructor and adds no other members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Sage.PL.Payroll.Interfaces.Cpp;
public class HRUserMgrUI : ICppUserMgr
{
    public HRUserMgrUI() : base()
    {
    }
}
