using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BIM_M_13x_SerialCom.Tests
{
    /// <summary>
    /// The program's main window, running its message loop on a thread of its own.
    /// </summary>
    public sealed class Window : IDisposable
    {
        private BIM_M_13x_SerialCom_Form m_form;
        private readonly Thread m_thread;

        public Window()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            // The form is made on the thread that runs its loop, since a control answers on the
            // thread that made it.
            m_thread = new Thread(() =>
            {
                m_form = new BIM_M_13x_SerialCom_Form();
                m_form.Shown += (s, e) => shown.Set();
                Application.Run(m_form);
            });
            // Windows Forms needs a single-threaded apartment.
            m_thread.SetApartmentState(ApartmentState.STA);
            m_thread.Start();
            Assert.True(shown.WaitOne(30000), "the window did not open");
        }

        public T Do<T>(Func<T> f)
        {
            // Invoke blocks until the loop has run the call. Called on the loop's own thread, as
            // from Find inside Do, it runs at once.
            return (T)m_form.Invoke(f);
        }

        public void Do(Action a)
        {
            m_form.Invoke(a);
        }

        public T Find<T>(string name) where T : Control
        {
            return Do(() => (T)m_form.Controls.Find(name, true).Single());
        }

        public string Title
        {
            get { return Do(() => m_form.Text); }
        }

        public string TextOf(string name)
        {
            return Do(() => Find<Control>(name).Text);
        }

        public void Type(string name, string text)
        {
            Do(() => Find<Control>(name).Text = text);
        }

        /// <summary>Presses a button without waiting for its handler, which may show a message box.</summary>
        public void Click(string name)
        {
            // Invoke would block here until a message box the handler shows was closed.
            m_form.BeginInvoke((Action)(() => Find<Button>(name).PerformClick()));
        }

        public string[] History
        {
            get { return Do(() => Find<ListBox>("LSB_Data").Items.Cast<object>().Select(o => o.ToString()).ToArray()); }
        }

        /// <summary>Waits until the history holds the line.</summary>
        public void WaitFor(string line)
        {
            Poll.Until(() => History.Contains(line));
            // Poll gives up silently after 5 s, and the assert makes the failure show the history.
            Assert.Contains(line, History);
        }

        /// <summary>Waits for a message box, closes it and returns its text.</summary>
        public string CloseMessageBox()
        {
            Form box = null;
            // The box is any visible form other than the main one.
            Poll.Until(() => (box = Do(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != m_form && f.Visible))) != null);
            Assert.NotNull(box);
            // The text is read from the private field msgbox_text; a box type without that field
            // makes GetValue throw.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string message = (string)text.GetValue(box);
            Do(() => box.Close());
            return message;
        }

        /// <summary>Chooses the tab as the keyboard does, past the mouse handler that holds a connected tab.</summary>
        public void SelectTab(string tab)
        {
            Do(() =>
            {
                TabControl tabs = Find<TabControl>("tbc_SerialCom");
                // Single throws unless exactly one tab has that text.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == tab);
            });
        }

        /// <summary>Connects on "Linux (Mono)" with the tab of the communication object chosen.</summary>
        public void Connect(int port, string tab)
        {
            SelectTab(tab);
            Do(() =>
            {
                Find<RadioButton>("RBTN_Linux").Checked = true;
                Find<ComboBox>("CBX_SerialPort").SelectedIndex = port;
            });
            Click("BTN_Connect");
        }

        public void WaitForConnectButton(string text)
        {
            Poll.Until(() => TextOf("BTN_Connect") == text);
            Assert.Equal(text, TextOf("BTN_Connect"));
        }

        public void Dispose()
        {
            // a message box that a failed test left open goes first
            Do(() =>
            {
                // Copied first, as closing a form changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != m_form).ToArray())
                    box.Close();
            });
            // Closing the form ends Application.Run, so the thread can be joined.
            Do(() => m_form.Close());
            m_thread.Join();
        }
    }

    /// <summary>Waiting for what another thread or process does.</summary>
    public static class Poll
    {
        /// <summary>Waits up to 5 s for the condition; the caller asserts it.</summary>
        public static void Until(Func<bool> condition)
        {
            // 100 tries 50 ms apart give the 5 s.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
        }
    }
}
