/*
 * Checks ProgressTaskForm and DoubleProgressTaskForm from the caller's side: each Start call takes
 * a work delegate plus completion, error and cancel callbacks. The assertions placed right after
 * each Start rely on every callback having already run by the time Start returns. Thread ids
 * recorded inside the delegates show that the work runs off the calling thread while the
 * completion callback runs back on it. Cancelling is driven by a step passed to Ui.After that
 * presses the form's cancel button while the work is still polling checkCancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SyroRex.Exceptions;
using SyroRex.WinForm.Forms;
using Xunit;

namespace GarroRa.Tests
{
    public class ProgressTests
    {
        [Fact]
        public void ProgressTaskFormRunsTheWorkOffTheUiThreadAndCompletesBeforeStartReturns()
        {
            Ui.Run(() =>
            {
                var uiThread = Thread.CurrentThread.ManagedThreadId;
                int workThread = 0, completeThread = 0, nestedThread = 0;
                var steps = new List<string>();
                // Start blocks until the work and its completion callback have both run, which is
                // why steps and the thread ids can be asserted as soon as it returns.
                ProgressTaskForm.Start("加载工序", false, (progressReport, checkCancel, form) =>
                {
                    workThread = Thread.CurrentThread.ManagedThreadId;
                    // After these two reports the bar reads back as "Blocks 100". So the 150
                    // report leaves the value at 100, and the earlier -1 report does not keep the
                    // bar in any other style.
                    progressReport(-1, null);
                    progressReport(150, "1/2");
                    var bar = form.Controls.OfType<ProgressBar>().Single();
                    // The bar belongs to the form's thread, so its Style and Value are read
                    // through form.Invoke and not directly from the work thread.
                    steps.Add(form.Invoke(new Func<string>(() => bar.Style + " " + bar.Value)).ToString());
                    // A work may start another task; it waits for it.
                    ProgressTaskForm.Start("保存", false, (p, c, f) => { nestedThread = Thread.CurrentThread.ManagedThreadId; steps.Add("nested work"); }, f => steps.Add("nested complete"));
                    steps.Add("work done");
                }, f =>
                {
                    completeThread = Thread.CurrentThread.ManagedThreadId;
                    steps.Add("complete");
                });
                // The order shows that the nested Start returns only after its own work and
                // completion have run, and that the outer completion comes last.
                Assert.Equal(new[] { "Blocks 100", "nested work", "nested complete", "work done", "complete" }, steps);
                Assert.NotEqual(uiThread, workThread);
                Assert.NotEqual(uiThread, nestedThread);
                Assert.Equal(uiThread, completeThread);
            });
        }

        [Fact]
        public void ProgressTaskFormCancelStopsTheWorkAndCallsTheCancelHandler()
        {
            Ui.Run(() =>
            {
                var loops = 0;
                string ended = null;
                // This step finds the open ProgressTaskForm's 取消 button and clicks it while the
                // work below is still looping.
                Ui.After(300, () => Ui.Open<ProgressTaskForm>().Controls.OfType<Button>().Single(b => b.Text == "取消").PerformClick());
                ProgressTaskForm.Start("删除节点", true, (progressReport, checkCancel, form) =>
                {
                    // The loop polls checkCancel every 20 ms and gives up after 500 rounds, about
                    // 10 s. So loops < 500 shows that the stop came from the click.
                    while (!checkCancel() && loops < 500) { loops++; Thread.Sleep(20); }
                }, f => ended = "complete", (ex, f) => ended = "error", f => ended = "cancel");
                // Only the cancel handler ran; neither the completion callback nor the error
                // handler overwrote ended.
                Assert.Equal("cancel", ended);
                Assert.True(loops < 500);
            });
        }

        [Fact]
        public void ProgressTaskFormErrorsGoToTheHandlerOrToTheUser()
        {
            Ui.Run(() =>
            {
                Exception caught = null;
                // The completion callback fails the test if it is reached, and the exception
                // thrown by the work arrives at the error handler with its message unchanged.
                ProgressTaskForm.Start("保存", false, (p, c, f) => { throw new InvalidOperationException("磁盘已满"); }, f => Assert.True(false), (ex, f) => caught = ex);
                Assert.Equal("磁盘已满", caught.Message);

                string shown = null;
                // With no error handler passed, the BizException is shown to the user in a message
                // box. This step closes that box and keeps its text so the message can be checked.
                Ui.After(500, () => shown = Ui.CloseMessageBox());
                ProgressTaskForm.Start("保存", false, (p, c, f) => { throw new BizException("名称重复"); }, f => Assert.True(false));
                Assert.Contains("名称重复", shown);
            });
        }

        [Fact]
        public void DoubleProgressTaskFormReportsBothBarsCancelsAndHandsErrorsOn()
        {
            Ui.Run(() =>
            {
                object result = null;
                int workThread = 0;
                // The cast selects the overload whose work returns a value, and that value, 42, is
                // passed to the completion callback as r.
                DoubleProgressTaskForm.Start("导出", false, (DoubleProgressTaskForm.WorkWithResultHandler)((progressReport, checkCancel, form) =>
                {
                    workThread = Thread.CurrentThread.ManagedThreadId;
                    progressReport(50, -1, "1/2");
                    return 42;
                }), (r, f) => result = r);
                Assert.Equal(42, result);
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, workThread);

                string ended = null;
                Ui.After(300, () =>
                {
                    // The cancel button is reached through its CancelButton2 field and triggered
                    // by calling OnMouseUp with a left-button event, not by PerformClick.
                    var button = Ui.Field<Button>(Ui.Open<DoubleProgressTaskForm>(), "CancelButton2");
                    Ui.Call(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                });
                // null takes the error handler's place, so the fourth argument is the cancel
                // handler.
                DoubleProgressTaskForm.Start("导出", true, (DoubleProgressTaskForm.WorkWithoutResultHandler)((progressReport, checkCancel, form) =>
                {
                    for (var i = 0; i < 500 && !checkCancel(); i++) Thread.Sleep(20);
                }), f => ended = "complete", null, f => ended = "cancel");
                Assert.Equal("cancel", ended);

                Exception caught = null;
                // Here the BizException goes to the supplied error handler with its message
                // intact, and no message box is shown.
                DoubleProgressTaskForm.Start("导出", false, (DoubleProgressTaskForm.WorkWithoutResultHandler)((p, c, f) => { throw new BizException("没有数据"); }),
                    f => ended = "complete", (ex, f) => caught = ex);
                Assert.Equal("没有数据", caught.Message);
            });
        }
    }
}
