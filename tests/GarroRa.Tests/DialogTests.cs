/*
 * Checks the shared text and message dialogs on their own. Each dialog is shown modally, and its
 * answering steps are queued just before ShowDialog is called. The validators are passed in by the
 * caller: RefuseEmpty throws a BizException on a blank name, and the multi-line form's validator
 * throws on any line that contains 重复.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using Xunit;

namespace GarroRa.Tests
{
    public class DialogTests
    {
        /// <summary>The callers' own validation: an empty name throws a BizException.</summary>
        private static readonly Action<string> RefuseEmpty = name =>
        {
            // Because IsNullOrWhiteSpace is used, a name made only of spaces counts as empty too.
            if (string.IsNullOrWhiteSpace(name)) throw new BizException("名称不能为空");
        };

        [Fact]
        public void EditTextDialogReturnsTheTypedNameOnEnterOrOkAndCancelsOnEsc()
        {
            Ui.Run(() =>
            {
                using (var dialog = new EditTextDialog("重命名", "名称", "旧名", RefuseEmpty))
                {
                    Ui.After(200, () =>
                    {
                        Ui.Field<TextBox>(dialog, "TextBox").Text = "新名称";
                        // Pressing Enter submits the typed text, just as the OK button does.
                        Ui.PressKey(dialog, Keys.Enter);
                    });
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    Assert.Equal("新名称", dialog.Content);
                }
                using (var dialog = new EditTextDialog("重命名", "名称", "旧名", RefuseEmpty))
                {
                    Ui.After(200, () => Ui.Field<Button>(dialog, "SubmitButton").PerformClick());
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                    // Submitting without typing keeps the initial content 旧名.
                    Assert.Equal("旧名", dialog.Content);
                }
                using (var dialog = new EditTextDialog("重命名", "名称", "旧名", RefuseEmpty))
                {
                    Ui.After(200, () => Ui.PressKey(dialog, Keys.Escape));
                    // Escape ends the dialog with Cancel.
                    Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                }
            });
        }

        [Fact]
        public void EditTextDialogRefusesAnEmptyNameWithTheValidatorsMessage()
        {
            Ui.Run(() =>
            {
                // The initial content is empty, so pressing Enter runs the validator, which throws
                // at once.
                using (var dialog = new EditTextDialog("重命名", "名称", "", RefuseEmpty))
                {
                    string shown = null;
                    bool stillOpen = false;
                    Ui.After(200, () =>
                    {
                        // The nested delays let the message box appear, then close it and check
                        // the dialog a moment later.
                        Ui.After(300, () =>
                        {
                            shown = Ui.CloseMessageBox();
                            Ui.After(100, () =>
                            {
                                // A dialog that is still visible with DialogResult None shows that
                                // the refusal kept it open.
                                stillOpen = dialog.Visible && dialog.DialogResult == DialogResult.None;
                                // The test closes the dialog itself so that ShowDialog can return.
                                dialog.Close();
                            });
                        });
                        Ui.PressKey(dialog, Keys.Enter);
                    });
                    dialog.ShowDialog();
                    Assert.Contains("名称不能为空", shown);
                    Assert.True(stillOpen);
                }
            });
        }

        [Fact]
        public void EditMultipleTextFormHandsBackTheNonEmptyLinesAndStaysOpenWhenTheValidatorThrows()
        {
            Ui.Run(() =>
            {
                var calls = 0;
                // The validator receives the lines and counts how many times it is called.
                using (var form = new EditMultipleTextForm(null, (f, values) =>
                {
                    calls++;
                    if (values.Any(v => v.Contains("重复"))) throw new BizException("名称重复");
                }))
                {
                    var box = Ui.Field<TextBox>(form, "ContentTextBox");
                    var submit = Ui.Field<Button>(form, "SubmitButton");
                    Exception refused = null;
                    Ui.After(200, () =>
                    {
                        // Two lines, one of them containing 重复, plus a trailing empty line.
                        box.Text = "表一\r\n重复\r\n";
                        // The validator's BizException comes out of PerformClick and is recorded,
                        // while the form's DialogResult stays None.
                        refused = Record.Exception(() => submit.PerformClick());
                        Assert.Equal(DialogResult.None, form.DialogResult);
                        Assert.False(Ui.PressKey(form, Keys.Enter));
                        // The blank middle line and the trailing one are dropped, leaving 表一 and
                        // 表二.
                        box.Text = "表一\r\n\r\n表二\r\n";
                        submit.PerformClick();
                    });
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.IsType<BizException>(refused);
                    Assert.Equal(new[] { "表一", "表二" }, form.Content);
                    // Two calls: the refused submit and the accepted one, so the Enter press made
                    // no call.
                    Assert.Equal(2, calls);
                }
            });
        }

        [Fact]
        public void MessageDialogReturnsTheCodeOfTheButtonPressedOrOfItsKey()
        {
            Ui.Run(() =>
            {
                using (var owner = new Form())
                {
                    // Reading Handle creates the owner's window without showing it.
                    var handle = owner.Handle;
                    var buttons = new[]
                    {
                        new MessageDialog.ButtonItem { Code = "new", Text = "新建表格" },
                        new MessageDialog.ButtonItem { Code = "cancel", Text = "取消", Key = Keys.Escape },
                    };
                    Ui.After(200, () =>
                    {
                        var dialog = Ui.Open<MessageDialog>();
                        var button = dialog.Controls.Find("ButtonPanel", true)[0].Controls.OfType<Button>().First(b => b.Text == "新建表格");
                        button.PerformClick();
                    });
                    // The result is the Code of the pressed button, not its text.
                    Assert.Equal("new", MessageDialog.ShowMessageAndGetResultCode(owner, "没有表格", buttons));

                    Ui.After(200, () => Ui.PressKey(Ui.Open<MessageDialog>(), Keys.Escape));
                    // Escape maps to the button whose Key is Escape, so that button's code,
                    // cancel, comes back.
                    Assert.Equal("cancel", MessageDialog.ShowMessageAndGetResultCode(owner, "没有表格", buttons));
                }
            });
        }
    }
}
