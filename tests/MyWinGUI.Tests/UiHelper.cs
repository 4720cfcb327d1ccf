/*
 * Drives modal windows from inside their own message loop. ShowAndAnswer runs the answer once the
 * dialog is first shown. AnswerMessageBoxes and AnswerForms instead poll the open forms every 100
 * ms with a Windows Forms timer, whose ticks keep firing while the action blocks in a nested modal
 * loop. MessageText reads a box's body through reflection and falls back to the window caption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// モーダルなダイアログとメッセージボックスに、利用者のように答える
    /// </summary>
    public static class UiHelper
    {
        // dlg を ShowDialog し、表示されたら answer(dlg) を呼ぶ (コントロールへの入力とボタンのクリック)
        public static DialogResult ShowAndAnswer(Form dlg, Action<Form> answer)
        {
            // The handler is attached before ShowDialog, so the answer runs inside the dialog's
            // modal loop; if the answer never closes the dialog, ShowDialog does not return.
            dlg.Shown += delegate { answer(dlg); };
            return dlg.ShowDialog();
        }

        // 名前でコントロールを探す
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested children and, when several controls share the name, returns the
            // first match.
            Control[] found = parent.Controls.Find(name, true);
            if (found.Length == 0) throw new ArgumentException(name + " がありません");
            return (T)found[0];
        }

        // action の間に開いたメッセージボックスに button で答え、その本文を集める
        public static List<string> AnswerMessageBoxes(DialogResult button, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The collection is copied first because closing a form changes
                // Application.OpenForms while the loop runs.
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    // Boxes are matched by type name rather than by type, and only while visible,
                    // so a box already closed on an earlier tick is not counted again.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        texts.Add(MessageText(f));
                        f.DialogResult = button;
                        f.Close();
                    }
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when the action throws, so no later test gets
            // answers from it.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        // action の間に開いたフォーム (メッセージボックスも含む) を answer に渡す。answer は入力してボタンを押す
        public static void AnswerForms(Action<Form> answer, Action action)
        {
            // Forms that were already open before the action, such as the dialog under test, are
            // never passed to answer.
            List<Form> before = new List<Form>(OpenForms());
            List<Form> answered = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    // Each new form goes to answer once, even if it stays open across later ticks.
                    if (f.Visible && !before.Contains(f) && !answered.Contains(f))
                    {
                        answered.Add(f);
                        answer(f);
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        private static string MessageText(Form box)
        {
            // Reads a private field by name; when the form type has no such field, the caption is
            // returned instead.
            System.Reflection.FieldInfo field = box.GetType().GetField("msgbox_text",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field != null ? (string)field.GetValue(box) : box.Text;
        }
    }
}
