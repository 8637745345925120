/*
 * Gives wizard tests a WizardForm whose IUIService records each error and message text instead of
 * showing it, plus helpers that find and click controls by name anywhere in a control tree. Test
 * parallelization is disabled for the whole assembly, so these UI tests run one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Practices.WizardFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>An IUIService that records what the pages would show, so that nothing modal blocks a test.</summary>
internal sealed class RecordingUIService : IUIService
{
    public readonly List<string> Shown = new List<string>();

    public IDictionary Styles { get; } = new Hashtable();
    public bool CanShowComponentEditor(object component) { return false; }
    public IWin32Window GetDialogOwnerWindow() { return null; }
    public void SetUIDirty() { }
    public bool ShowComponentEditor(object component, IWin32Window parent) { return false; }
    /// <summary>
    /// Dialogs are never shown and always read as cancelled.
    /// </summary>
    public DialogResult ShowDialog(Form form) { return DialogResult.Cancel; }
    public void ShowError(string message) { Shown.Add(message); }
    public void ShowError(Exception ex) { Shown.Add(ex.Message); }
    /// <summary>
    /// Only the message is kept, and the exception is dropped.
    /// </summary>
    public void ShowError(Exception ex, string message) { Shown.Add(message); }
    public void ShowMessage(string message) { Shown.Add(message); }
    public void ShowMessage(string message, string caption) { Shown.Add(message); }
    /// <summary>
    /// Returns OK as if the user had confirmed.
    /// </summary>
    public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons) { Shown.Add(message); return DialogResult.OK; }
    public bool ShowToolWindow(Guid toolWindow) { return false; }
}

internal static class Ui
{
    public static WizardForm NewWizard(out RecordingUIService ui)
    {
        WizardForm wizard = new WizardForm();
        ui = new RecordingUIService();
        // Registered on the wizard, so anything that asks the wizard for IUIService gets the
        // recorder.
        wizard.AddService(typeof(IUIService), ui);
        return wizard;
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
        // Searches all descendants. Single throws unless exactly one control has the name.
        return (T)root.Controls.Find(name, true).Single();
    }

    public static void Click(Control root, string name)
    {
        Find<Button>(root, name).PerformClick();
    }
}
