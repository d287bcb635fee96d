using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AIBoxGuardViewer
{
    public partial class FormRecPlay : Form
    {
        private readonly APIFunc.EventInfoResult Result;
        private string TmpFile = "";

        private Thread PlayThread = null;
        private volatile bool PlayStop = false;
        private volatile bool PlayPause = false;
        private volatile bool FrameShowing = false;

        public FormRecPlay(APIFunc.EventInfoResult result, DateTime time, int ch, string camName)
        {
            InitializeComponent();
            Result = result;
            LblEventInfo.Text = string.Format("日時：{0:yyyy/MM/dd HH:mm:ss}    CH：{1}    カメラ名：{2}", time, ch, camName);
            BtnPlay.Enabled = BtnBrk.Enabled = BtnStop.Enabled = false;
        }

        // ------------------------------------------------
        // 画面表示時 録画映像の取得
        // ------------------------------------------------
        private async void FormRecPlay_Shown(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            try
            {
                string file = await GetVideoFile();
                if (string.IsNullOrEmpty(file))
                {
                    MessageBox.Show("録画映像が取得できませんでした。\r\nSECURE AI BOXを確認してください。", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }
                TmpFile = file;
                BtnPlay.Enabled = BtnBrk.Enabled = BtnStop.Enabled = true;
                StartPlayback();
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        // 合成映像を作成させてダウンロードし、一時ファイルのパスを返す
        private async Task<string> GetVideoFile()
        {
            APIFunc api = new APIFunc();
            if (!api.InitClient())
            {
                return null;
            }

            var (code, taskId) = await api.RequestMergedVideoClip(Result.Ch, Result.DtVideoStart, Result.DtVideoStop);
            if (!code.Equals(HttpStatusCode.OK) || string.IsNullOrEmpty(taskId))
            {
                return null;
            }

            for (int i = 0; i < 100; i++)
            {
                var (codeTask, numStatus, objBody) = await api.GetTaskStatus(taskId);
                if (!codeTask.Equals(HttpStatusCode.OK) || numStatus < 0)
                {
                    CommonFunc.LogWrite($"API RequestMergedVideoClip/GetTaskStatus failed. code={codeTask}");
                    return null;
                }
                if (numStatus == 0)
                {
                    if (!api.GetPreparedFileName(objBody, out string file) || string.IsNullOrEmpty(file))
                    {
                        return null;
                    }
                    string tmp = Path.Combine(Path.GetTempPath(), $"AIBoxRec_{Guid.NewGuid():N}.mp4");
                    if (!(await api.DownloadVideoFile(file, tmp)).Equals(HttpStatusCode.OK))
                    {
                        File.Delete(tmp);
                        return null;
                    }
                    return tmp;
                }
                await Task.Delay(200);
            }
            CommonFunc.LogWrite("API RequestMergedVideoClip/GetTaskStatus failed. retry timeout.");
            return null;
        }

        private void StartPlayback()
        {
            StopPlayback();
            PlayStop = false;
            PlayPause = false;
            PlayThread = new Thread(PlayProc)
            {
                Name = "RecPlayThread",
                IsBackground = true,
            };
            PlayThread.Start();
        }

        private void StopPlayback()
        {
            PlayStop = true;
            PlayThread?.Join();
            PlayThread = null;
        }

        private void PlayProc()
        {
            var FFmpegFunc = new FFMpegWrap.FFMpegFunc();
            try
            {
                int ret = FFmpegFunc.Init();
                if (ret == 0)
                {
                    ret = FFmpegFunc.OpenFile(TmpFile);
                }
                if (ret == 0)
                {
                    ret = FFmpegFunc.StartStreaming(0, 0);
                }
                var iSize = new Size(FFmpegFunc.GetFrameWidth(), FFmpegFunc.GetFrameHeight());
                if (ret == 0 && (iSize.Width <= 0 || iSize.Height <= 0))
                {
                    ret = -100;
                }
                if (ret == 0)
                {
                    ret = FFmpegFunc.StartThread(3000, true);
                }
                if (ret != 0)
                {
                    CommonFunc.LogWrite($"録画再生エラー ret={ret}");
                    return;
                }

                while (!PlayStop)
                {
                    if (PlayPause || FrameShowing)
                    {
                        Thread.Sleep(10);
                    }
                    else if (FFmpegFunc.FrameDecoded)
                    {
                        var bmp = ExPictureBoxSingle.CopyFrame(FFmpegFunc, iSize);
                        FFmpegFunc.FrameDecoded = false;

                        FrameShowing = true;
                        BeginInvoke(new Action(() =>
                        {
                            Image old = PicVideo.Image;
                            PicVideo.Image = bmp;
                            old?.Dispose();
                            FrameShowing = false;
                        }));
                    }
                    else if (FFmpegFunc.ThreadStopped)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
            finally
            {
                while (!FFmpegFunc.ThreadStopped)
                {
                    if (FFmpegFunc.StopThread(100) == 0)
                    {
                        break;
                    }
                }
                FFmpegFunc.StopStreaming();
                FFmpegFunc.CloseFile();
            }
        }

        // ------------------------------------------------
        // 再生ボタン
        // ------------------------------------------------
        private void BtnPlay_Click(object sender, EventArgs e)
        {
            try
            {
                if (PlayThread != null && PlayThread.IsAlive)
                {
                    PlayPause = false;
                }
                else
                {
                    StartPlayback();
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // 一時停止ボタン
        // ------------------------------------------------
        private void BtnBrk_Click(object sender, EventArgs e)
        {
            try
            {
                PlayPause = true;
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        // ------------------------------------------------
        // 停止ボタン
        // ------------------------------------------------
        private void BtnStop_Click(object sender, EventArgs e)
        {
            try
            {
                StopPlayback();
            }
            catch (Exception ex)
            {
                CommonFunc.ShowErrMsgBox(ex, Text);
            }
        }

        private void FormRecPlay_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                StopPlayback();
                if (!string.IsNullOrEmpty(TmpFile) && File.Exists(TmpFile))
                {
                    File.Delete(TmpFile);
                }
            }
            catch (Exception ex)
            {
                CommonFunc.ErrLogWrite(ex);
            }
        }
    }
}
