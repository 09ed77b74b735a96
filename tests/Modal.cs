/*
 * Lets tests answer modal dialogs: a WinForms timer polls Application.OpenForms every 50 ms and
 * passes each newly shown modal form to the next handler. Nested Run calls share a static depth so
 * only the innermost one acts. A handler failure cancels its dialog and is rethrown once the
 * action returns. Test parallelization is disabled because this state and the open-forms list are
 * process-wide.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs an action that opens modal windows, handing each new one, in order, to the next handler,
/// as a user answering the dialogs would.
/// </summary>
internal static class Modal
{
	/// <summary>
	/// Counts the Run calls in progress.
	/// </summary>
	private static int depth;

	internal static void Run(Action action, params Action<Form>[] handlers) {
		int level = ++depth;
		HashSet<Form> seen = new HashSet<Form>();
		// Windows already open are marked as seen so only windows the action opens reach the
		// handlers.
		foreach (Form form in Application.OpenForms) {
			seen.Add(form);
		}
		int next = 0;
		Exception failure = null;
		using (Timer timer = new Timer()) {
			timer.Interval = 50;
			// Ticks arrive through the modal message loop of the dialog the action opened, which
			// is why handlers run while action() is still blocked.
			timer.Tick += delegate {
				// An outer Run stays idle while an inner one is active, so each dialog goes to the
				// innermost Run.
				if (level != depth) {
					return;
				}
				foreach (Form form in Application.OpenForms) {
					if (seen.Contains(form) || !form.Visible || !form.Modal) {
						continue;
					}
					seen.Add(form);
					try {
						if (next >= handlers.Length) {
							throw new InvalidOperationException("unexpected window: " + form.GetType().Name + " " + Describe(form));
						}
						handlers[next++](form);
					}
					catch (Exception ex) {
						// Only the first failure is kept; cancelling the dialog lets the blocked
						// action return.
						failure = failure ?? ex;
						form.DialogResult = DialogResult.Cancel;
					}
					// One window is handled per tick.
					return;
				}
			};
			timer.Start();
			try {
				action();
			}
			finally {
				depth--;
			}
		}
		if (failure != null) {
			throw failure;
		}
		// Every handler must be used; two handlers and only one dialog leave next at 1 and fail
		// here.
		Assert.Equal(handlers.Length, next);
	}

	internal static Action<Form> Answer(DialogResult result) {
		return delegate(Form form) { form.DialogResult = result; };
	}

	/// <summary>
	/// Presses a button of the window kept in a field of that name.
	/// </summary>
	internal static void Click(object owner, string field) {
		object control = Field(owner, field);
		if (control is ToolStripItem) {
			((ToolStripItem)control).PerformClick();
		}
		else {
			((Button)control).PerformClick();
		}
	}

	internal static object Field(object owner, string name) {
		// Walks up the base types because GetField does not return private fields that a base
		// class declares.
		for (Type type = owner.GetType(); type != null; type = type.BaseType) {
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (field != null) {
				return field.GetValue(owner);
			}
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	private static string Describe(Control control) {
		string text = control.Text;
		foreach (Control child in control.Controls) {
			text += " | " + Describe(child);
		}
		return text;
	}
}
