/*
 * Shows one channel of an RTSP stream in a zoomed picture box, using one FFMpegWrap.FFMpegFunc
 * instance per connection attempt. ConnectCam builds the stream address and starts a
 * lowest-priority worker thread. The worker initialises, opens, starts streaming and decoding,
 * then polls for decoded frames and passes each one to SetImage on the UI thread as a fresh
 * bitmap. Opening runs on its own thread under a 10-second limit and closing on another, so
 * neither stalls the worker; a failed attempt is followed by a wait of up to 5 seconds and another
 * attempt, until a stop is requested. Connect, disconnect and reconnect coordinate with the worker
 * only through the shared flags ProcNewFrameThreadStop, ProcNewFrameThreadStopped, CameraConnect
 * and GotFirstFrame.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Net.Http;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AIBoxGuardViewer
{
    //動体の実表示用のピクチャーボックス
    public class ExPictureBoxSingle : ExPictureBoxCam
    {
        /// <summary>
        /// Worker running ProcNewFrameThread; it is replaced by StartProcNewFrameThread and set to
        /// null only after the worker has reported that it stopped.
        /// </summary>
        private Thread  ThreadProcNewFrame;
        /// <summary>
        /// The result and done flag of the open thread are written only by the open whose
        /// FFMpegFunc still matches FFmpgFileOpenFunc, under FFmpgFileOpenLock; the worker resets
        /// them to -1 and false before each open.
        /// </summary>
        private int     FFmpgFileOpenThreadRet;
        /// <summary>
        /// Set by the worker on the first decoded frame of an attempt; the waits in
        /// ConnectCameraAsync and ReconnectCameraAsync poll it to end the connecting display.
        /// </summary>
        private bool    GotFirstFrame = false;

        private bool _DoConnect = false;
        public bool DoConnect {
            get {
                return _DoConnect;
            }
            set {
                _DoConnect = value;
                // The setter passes the inverse to ShowNoImage, so setting false requests the
                // no-image state and setting true clears it.
                ShowNoImage(!_DoConnect);
            }
        }

        private string  FFMpegFile          = "";
        /// <summary>
        /// The stop request is read by every loop in the worker, and Disconnect and Reconnect spin
        /// on the stopped flag; both start true, so a box that never connected counts as stopped.
        /// </summary>
        private bool    ProcNewFrameThreadStop    = true;
        private bool    ProcNewFrameThreadStopped = true;
        /// <summary>
        /// While this is true the first-frame waits keep polling; clearing it ends them.
        /// </summary>
        public bool     CameraConnect       = false;

        private bool    FFmpgFileOpenThreadDone  = true;
        private FFMpegWrap.FFMpegFunc FFmpgFileOpenFunc = null;
        private readonly object FFmpgFileOpenLock = new object();
        /// <summary>
        /// Set on the first detected stream loss; nothing in this class clears it, so later opens
        /// failing with -1 are no longer logged.
        /// </summary>
        private bool    IpCamDisconnected   = false;
        
        
        public ExPictureBoxSingle(int idx, EventHandler evt) : base(idx, evt)
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        public void ConnectCam()
        {
            // Idx is zero-based, so Idx 0 asks for /live/ch1; user and password are placed in the
            // address as userinfo.
            this.FFMpegFile =
                String.Format("rtsp://{0}:{1}@{2}:{3}/live/ch{4}",
                              AplSet.Xd.AIBoxUser,
                              AplSet.Xd.AIBoxPass,
                              AplSet.Xd.AIBoxIP,
                              AplSet.Xd.AIBoxRtspPort,
                              Idx + 1);
            // Must be set before ConnectCameraAsync, which returns at once while it is false.
            CameraConnect = true;
            ConnectCameraAsync();
        }

        /// <summary>
        /// Being async void, callers cannot await it or observe its exceptions. The first-frame
        /// wait runs on a pool thread, polling every 10 ms, and ends on the first frame or when
        /// CameraConnect goes false.
        /// </summary>
        public async void ConnectCameraAsync()
        {
            if (!CameraConnect) {
                return;
            }

            try {
                ShowConnecting(true);

                GotFirstFrame = false;
                StartProcNewFrameThread();

                await Task.Run(() => {
                    while (CameraConnect) {
                        if (GotFirstFrame) {
                            ShowConnecting(false);
                            break;
                        }
                        Thread.Sleep(10);
                    }
                });
            } catch (Exception ex) {
                // Queued on the UI thread so the worker is stopped and the image cleared whichever
                // thread raised the error.
                this.BeginInvoke(new Action(() => { DisconnectCameraAsync(); }));
                CommonFunc.ShowErrMsgBox(ex, "");
            }
        }

        public async void DisconnectCameraAsync()
        {

            try {
                // SetImage runs on the UI thread either way; Invoke waits for it, so the image is
                // cleared before the stop is requested.
                if (this.InvokeRequired) {
                    this.Invoke(new Action(() => { SetImage(null); }));
                }else{
                    SetImage(null);
                }

                // Clearing this ends any first-frame wait still polling.
                CameraConnect = false;

                // Waits off the UI thread for the worker to leave its loop; the close thread the
                // worker started may still be running after this.
                await Task.Run(() => {
                    ProcNewFrameThreadStop = true;
                    while (!ProcNewFrameThreadStopped) {
                        Thread.Sleep(10);
                    }
                    ThreadProcNewFrame = null;
                });
            }catch (Exception ex) {
                CommonFunc.ErrLogWrite(ex);
            }
        }

        /// <summary>
        /// Called by the worker itself when decoding stops on its own, and runs on the worker
        /// thread up to the first await. The worker breaks out of its frame loop and ends once it
        /// sees the stop flag set here, after which a new worker and first-frame wait start.
        /// </summary>
        private async void ReconnectCameraAsync()
        {
            try {
                if (!IpCamDisconnected) {
                    IpCamDisconnected = true;
                    LogWrite("ストリーム切断検知");
                }

                // Ends a first-frame wait left from an earlier connect before the restart.
                CameraConnect = false;

                ShowConnecting(true);

                await Task.Run(() => {
                    ProcNewFrameThreadStop = true;
                    while (!ProcNewFrameThreadStopped) {
                        Thread.Sleep(10);
                    }
                    ThreadProcNewFrame = null;
                });

                CameraConnect = true;
                GotFirstFrame = false;
                StartProcNewFrameThread();

                await Task.Run(() => {
                    while (CameraConnect) {
                        if (GotFirstFrame) {
                            ShowConnecting(false);
                            break;
                        }
                        Thread.Sleep(10);
                    }
                });
            }catch (Exception ex) {
                this.BeginInvoke(new Action(() => { DisconnectCameraAsync(); }));
                CommonFunc.ShowErrMsgBox(ex, "");
            }
        }

        private void StartProcNewFrameThread()
        {
            // Cleared before the thread starts so the worker's do-while does not exit on its first
            // check.
            ProcNewFrameThreadStop = false;
            ThreadProcNewFrame = new System.Threading.Thread(ProcNewFrameThread);
            ThreadProcNewFrame.Name = "ProcNewFrameThread";
            ThreadProcNewFrame.Priority = ThreadPriority.Lowest;
            ThreadProcNewFrame.Start();
        }

        private void FFmpgFileOpenThread(Object arg)
        {
            var FFmpegFunc = (FFMpegWrap.FFMpegFunc)arg;
            // This can block well past the worker's 10-second limit; the result is then kept only
            // if this is still the current attempt.
            var ret = FFmpegFunc.OpenFile(FFMpegFile);
            // An open that outlasted the wait of its own attempt leaves the result of the next
            // attempt alone.
            lock (FFmpgFileOpenLock) {
                if (FFmpegFunc == FFmpgFileOpenFunc) {
                    FFmpgFileOpenThreadRet = ret;
                    FFmpgFileOpenThreadDone = true;
                }
            }
        }
        private void FFmpgFileCloseThread(Object arg)
        {
            var FFmpegFunc = (FFMpegWrap.FFMpegFunc)arg;
            // Repeats StopThread(100) until the decode thread reports stopped or the call returns
            // 0; streaming and the file are then released, with failures only logged.
            while (!FFmpegFunc.ThreadStopped) {
                if (FFmpegFunc.StopThread(100) == 0) {
                    break;
                }
            }
            if (FFmpegFunc.StopStreaming() != 0) {
                LogWrite("ストリーミング用メモリ解放時に例外が発生しました。");
            }
            if (FFmpegFunc.CloseFile() != 0) {
                LogWrite("ファイルクローズ時に例外が発生しました。");
            }
        }

        private void ProcNewFrameThread()
        {
            // Cleared on entry so Disconnect and Reconnect keep waiting until the loop below ends.
            ProcNewFrameThreadStopped = false;

            // Each pass is one connection attempt with a new FFMpegFunc; any failed step leaves
            // ret nonzero, so later steps are skipped and the instance goes straight to closing.
            do {
                try {
                    GotFirstFrame = false;
                    var FFmpegFunc = new FFMpegWrap.FFMpegFunc();
                    System.Threading.Thread openThread = null;

                    int ret = FFmpegFunc.Init();
                    if (ret != 0) {
                        LogWrite("FFMpegの初期化に失敗しました。");
                    }

                    if (ret == 0) { 
                        openThread = new System.Threading.Thread(FFmpgFileOpenThread);
                        openThread.Name = "FFmpgFileOpenThread";
                        // Storing the instance under the lock makes this attempt current, so an
                        // open left from an earlier attempt can no longer write the result.
                        lock (FFmpgFileOpenLock) {
                            FFmpgFileOpenFunc = FFmpegFunc;
                            FFmpgFileOpenThreadDone = false;
                            FFmpgFileOpenThreadRet = -1;
                        }

                        openThread.Start(FFmpegFunc);
                        var TStart = DateTime.Now;
                        // Polls every 100 ms for up to 10 seconds, or until a stop is requested.
                        while (!FFmpgFileOpenThreadDone && !ProcNewFrameThreadStop) {
                            if (DateTime.Now.Subtract(TStart).TotalSeconds.CompareTo(10) >= 0) {
                                ret = -1;
                                break;
                            }
                            Thread.Sleep(100);
                        }

                        // After a timeout or stop, the field still holds the -1 set above unless
                        // the open finished meanwhile, so a late open counts as failure -1.
                        ret = FFmpgFileOpenThreadRet;
                        if (ret != 0) {
                            switch (ret) {
                                case -1:
                                    if (!IpCamDisconnected) {
                                        LogWrite("ファイルがオープンできませんでした。");
                                    }

                                    break;
                                case -2:
                                    LogWrite("ストリーム情報が取得できませんでした。");
                                    break;
                                default:
                                    LogWrite("ファイルオープン時に例外が発生しました。");
                                    break;
                            }
                        }
                    }

                    if (ret == 0) {
                        ret = FFmpegFunc.StartStreaming(0, 0);
                        if (ret != 0) {
                            switch (ret) {
                                case -1:
                                    LogWrite("ビデオストリームが見つかりませんでした。");
                                    break;
                                case -2:
                                    LogWrite("正常なサイズ情報が取得できませんでした。");
                                    break;
                                case -3:
                                    LogWrite("コーデックがオープンできませんでした。");
                                    break;
                                case -4:
                                    LogWrite("出力画像用バッファの取得に失敗しました。");
                                    break;
                                default:
                                    LogWrite("ストリーミング開始時に例外が発生しました。");
                                    break;
                            }
                        }
                    }

                    var iSize = new Size(0, 0);
                    if (ret == 0) {
                        iSize.Width = FFmpegFunc.GetFrameWidth();
                        iSize.Height = FFmpegFunc.GetFrameHeight();
                        // A zero or negative size gives -100, which no later switch maps, so the
                        // remaining steps are skipped without further logging.
                        if ((iSize.Width <= 0) || (iSize.Height <= 0)) {
                            ret = -100;
                            var str = "正常なフレームサイズが取得できませんでした。";
                            str += String.Format("\r\nwidth={0}, height={1}", iSize.Width, iSize.Height);
                            LogWrite(str);
                        }
                    }

                    if (ret == 0) {
                        ret = FFmpegFunc.StartThread(3000, false);
                        if (ret != 0) {
                            switch (ret) {
                                case -1:
                                    LogWrite("デコードスレッドが開始できませんでした。");
                                    break;
                                default:
                                    LogWrite("デコードスレッド開始時に例外が発生しました。");
                                    break;
                            }
                        }
                    }

                    //１フレーム処理
                    if (ret == 0) {
                        // Spins on FrameDecoded with no sleep between checks until a stop is
                        // requested or decoding ends.
                        while (!ProcNewFrameThreadStop) {
                            // 1  frame  新規デコード処理
                            if (FFmpegFunc.FrameDecoded) {

                                if (!GotFirstFrame) {
                                    GotFirstFrame = true;
                                }

                                if (this.Visible) {
                                    // A new bitmap is made for every frame and disposed of once
                                    // SetImage has copied it. Hidden boxes skip the copy, but the
                                    // frame is still marked as consumed below.
                                    var bmp = CopyFrame(FFmpegFunc, iSize);

                                    // Once a stop is requested no more frames reach the control;
                                    // Invoke is synchronous, so the bitmap is not disposed before
                                    // SetImage returns.
                                    if (!ProcNewFrameThreadStop) {
                                        try {
                                            this.Invoke(new Action(() => {
                                                SetImage(bmp);
                                            }));
                                        } catch (Exception ex) {
                                            CommonFunc.DebugWrite(ex);
                                        }
                                    }
                                    bmp.Dispose();
                                }

                                // Clearing the flag marks the frame consumed, so the decoder's
                                // next frame sets it again.
                                FFmpegFunc.FrameDecoded = false;
                            } else if (FFmpegFunc.ThreadStopped) {
                                LogWrite("スレッドが強制停止しました。");
                                ret = -100;
                                // Reconnect sets the stop flag from another thread; this worker
                                // breaks, hands the instance to the close thread and ends when it
                                // sees that flag.
                                ReconnectCameraAsync();
                                break;
                            }
                        }
                    }

                    // Stopping and closing run on a separate thread so that a slow close of a dead
                    // stream does not hold up the retry or shutdown of this loop. An open that is
                    // still running is waited for before the instance is closed.
                    var closeThread = new System.Threading.Thread(() => {
                        // openThread is null when Init failed; otherwise Join waits even for an
                        // open that outlasted its 10-second limit.
                        openThread?.Join();
                        FFmpgFileCloseThread(FFmpegFunc);
                    });
                    closeThread.Name = "FFmpgFileCloseThread";
                    closeThread.Start();


                    // After a failed or ended attempt, waits up to 50 × 100 ms = 5 s before
                    // retrying, cut short by a stop.
                    if (!ProcNewFrameThreadStop) {
                        GotFirstFrame = false;
                        ShowConnecting(true);
                        for (int i = 0; i < 50; i++) {
                            if (ProcNewFrameThreadStop) {
                                break;
                            }
                            Thread.Sleep(100);
                        }
                    }

                } catch (Exception ex) {
                    // An exception ends only the current attempt, skipping the 5-second wait, so
                    // the next attempt starts at once unless a stop was requested.
                    CommonFunc.ErrLogWrite(ex);
                }
            } while (!ProcNewFrameThreadStop);

            // Set last, so waiters resume only after the worker has finished everything except the
            // close thread it started.
            ProcNewFrameThreadStopped = true;
        }

        /// <summary>
        /// Copies the decoded frame into a new Format24bppRgb bitmap of the given size.
        /// </summary>
        internal static Bitmap CopyFrame(FFMpegWrap.FFMpegFunc FFmpegFunc, Size iSize)
        {
            var bmp = new Bitmap(iSize.Width, iSize.Height, PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData bmpdat = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                bmp.PixelFormat);
            try {
                IntPtr nptr = FFmpegFunc.GetFrameDatPtr();
                // With no frame pointer the bitmap is returned with none of its pixels written.
                if (nptr != IntPtr.Zero) {
                    // Source rows are read as packed, width × 3 bytes each, while bitmap rows sit
                    // Stride bytes apart; width 641 gives Len 1923 but a Stride rounded up to
                    // 1924, so rows are copied one at a time through WorkBuf.
                    int Len = bmpdat.Width * 3;
                    byte[] WorkBuf = new byte[Len];
                    for (int iRow = 0; iRow < bmpdat.Height; iRow++) {
                        IntPtr srcRow = nptr + iRow * Len;
                        IntPtr dstRow = bmpdat.Scan0 + iRow * bmpdat.Stride;
                        Marshal.Copy(srcRow, WorkBuf, 0, WorkBuf.Length);
                        Marshal.Copy(WorkBuf, 0, dstRow, WorkBuf.Length);
                    }
                }
            } catch (Exception ex) {
                CommonFunc.ErrLogWrite(ex);
            } finally {
                // Unlocked in finally so the bitmap is usable after a copy error; the caller owns
                // it and must dispose it.
                bmp.UnlockBits(bmpdat);
            }
            return bmp;
        }

        private void LogWrite(string str)
        {
            // Prefixes the one-based channel, so Idx 2 logs as CH:3.
            CommonFunc.LogWrite(String.Format("RTSP処理エラー(CH:{0}) " ,(Idx + 1) ) +str);
        }

    }

}
