using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PddCaiji.Tests
{
    /// <summary>
    /// Drives the programs' windows from the test thread. Every window lives on a UI thread of its
    /// own, so reads and clicks are marshalled with Invoke; a click that opens a modal box is started
    /// with BeginInvoke and the box is then answered from here.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static T On<T>(Control control, Func<T> read)
        {
            return (T)control.Invoke(read);
        }

        public static void On(Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>
        /// Clicks without waiting, for handlers that open a message box or a file dialog.
        /// </summary>
        public static IAsyncResult Begin(Control control, Action action)
        {
            return control.BeginInvoke(action);
        }

        public static void WaitUntil(Func<bool> condition, int milliseconds = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("condition not met in " + milliseconds + " ms");
                }
                Thread.Sleep(50);
            }
        }

        public static Thread StartUiThread(Action run)
        {
            Thread thread = new Thread(() => run());
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Waits for a message box, closes it and returns its text.
        /// </summary>
        public static string CloseMessage()
        {
            Form box = null;
            WaitUntil(() => (box = OpenForm("MessageBoxForm")) != null);
            string text = Get<string>(box, "msgbox_text");
            box.Invoke((Action)box.Close);
            WaitUntil(() => OpenForm("MessageBoxForm") != box);
            return text;
        }

        /// <summary>
        /// Waits for an open or save file dialog, types the path and confirms it.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            Form form = null;
            WaitUntil(() => (form = OpenForm("DialogForm")) != null);
            CommonDialog dialog = Get<CommonDialog>(form, "owner");
            form.Invoke((Action)(() =>
            {
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            }));
            WaitUntil(() => OpenForm("DialogForm") == null);
        }

        public static Form OpenForm(string typeName)
        {
            try
            {
                return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && !f.IsDisposed);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
