// FFMpegWrap の代替（スタブ）: ネイティブの FFmpeg ラッパー DLL の代わりに、Debian の ffprobe と ffmpeg を
// 呼び出して RTSP ストリームや動画ファイルをデコードする。呼び出し側が使うメンバーのみを持つ。
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace FFMpegWrap
{
    public class FFMpegFunc
    {
        private string Url = "";
        private bool HasVideo = false;
        private int Width = 0;
        private int Height = 0;
        private double FrameRate = 0.0;

        private IntPtr FrameBuf = IntPtr.Zero;
        private Process Decoder = null;
        private Thread DecodeThread = null;
        private volatile bool StopRequested = false;
        private volatile bool _FrameDecoded = false;
        private volatile bool _ThreadStopped = true;

        public bool FrameDecoded
        {
            get { return _FrameDecoded; }
            set { _FrameDecoded = value; }
        }

        public bool ThreadStopped
        {
            get { return _ThreadStopped; }
        }

        public int Init()
        {
            return 0;
        }

        // 0:オープン成功 -1:オープン不可 -2:ストリーム情報なし
        public int OpenFile(string url)
        {
            Url = url;
            HasVideo = false;
            Width = Height = 0;
            try
            {
                var psi = new ProcessStartInfo("ffprobe",
                    $"-v error {InputOptions()}-show_entries stream=codec_type,width,height,r_frame_rate -of compact \"{url}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                };
                using (var p = Process.Start(psi))
                {
                    p.ErrorDataReceived += (s, e) => { };
                    p.BeginErrorReadLine();
                    Task<string> output = p.StandardOutput.ReadToEndAsync();
                    if (!p.WaitForExit(10000))
                    {
                        p.Kill();
                        return -1;
                    }
                    if (p.ExitCode != 0)
                    {
                        return -1;
                    }
                    int streams = 0;
                    foreach (string line in output.Result.Split('\n'))
                    {
                        if (!line.StartsWith("stream|"))
                        {
                            continue;
                        }
                        streams++;
                        var values = line.Trim().Split('|');
                        string Value(string key)
                        {
                            foreach (var kv in values)
                            {
                                if (kv.StartsWith(key + "="))
                                {
                                    return kv.Substring(key.Length + 1);
                                }
                            }
                            return "";
                        }
                        if (!HasVideo && Value("codec_type") == "video")
                        {
                            HasVideo = true;
                            int.TryParse(Value("width"), out Width);
                            int.TryParse(Value("height"), out Height);
                            var rate = Value("r_frame_rate").Split('/');
                            if (rate.Length == 2
                                && double.TryParse(rate[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double num)
                                && double.TryParse(rate[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double den)
                                && den > 0)
                            {
                                FrameRate = num / den;
                            }
                        }
                    }
                    return streams > 0 ? 0 : -2;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        // 0:成功 -1:ビデオストリームなし -2:サイズ不正 -4:バッファ取得失敗
        public int StartStreaming(int unused1, int unused2)
        {
            if (!HasVideo)
            {
                return -1;
            }
            if (Width <= 0 || Height <= 0)
            {
                return -2;
            }
            try
            {
                FrameBuf = Marshal.AllocHGlobal(Width * Height * 3);
            }
            catch (OutOfMemoryException)
            {
                return -4;
            }
            return 0;
        }

        public int GetFrameWidth()
        {
            return Width;
        }

        public int GetFrameHeight()
        {
            return Height;
        }

        public IntPtr GetFrameDatPtr()
        {
            return FrameBuf;
        }

        // playAtFrameRate: 録画再生用。フレームを動画自身のフレームレートで渡す
        public int StartThread(int timeoutMs, bool playAtFrameRate)
        {
            if (FrameBuf == IntPtr.Zero)
            {
                return -1;
            }
            try
            {
                var psi = new ProcessStartInfo("ffmpeg",
                    $"-nostdin -loglevel error {InputOptions()}-i \"{Url}\" -an -vsync passthrough -f rawvideo -pix_fmt bgr24 -s {Width}x{Height} pipe:1")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                };
                Decoder = Process.Start(psi);
                Decoder.ErrorDataReceived += (s, e) => { };
                Decoder.BeginErrorReadLine();

                StopRequested = false;
                _FrameDecoded = false;
                _ThreadStopped = false;
                DecodeThread = new Thread(() => DecodeLoop(Decoder.StandardOutput.BaseStream, timeoutMs, playAtFrameRate))
                {
                    Name = "FFMpegDecodeThread",
                    IsBackground = true,
                };
                DecodeThread.Start();
                return 0;
            }
            catch (Exception)
            {
                _ThreadStopped = true;
                return -1;
            }
        }

        private void DecodeLoop(Stream stream, int timeoutMs, bool playAtFrameRate)
        {
            // 一定時間データが来なければデコーダーを終了させ、読み込みを抜ける
            var lastData = DateTime.Now;
            var watchdog = new Timer(_ =>
            {
                if (StopRequested || (DateTime.Now - lastData).TotalMilliseconds > timeoutMs)
                {
                    KillDecoder();
                }
            }, null, 100, 100);
            try
            {
                int frameSize = Width * Height * 3;
                var frame = new byte[frameSize];
                var interval = TimeSpan.FromSeconds(FrameRate > 0 ? 1.0 / FrameRate : 0.04);
                var next = DateTime.Now;
                while (!StopRequested)
                {
                    int filled = 0;
                    while (filled < frameSize)
                    {
                        int n = stream.Read(frame, filled, frameSize - filled);
                        if (n <= 0)
                        {
                            return;
                        }
                        filled += n;
                    }

                    while (_FrameDecoded && !StopRequested)
                    {
                        lastData = DateTime.Now;
                        Thread.Sleep(1);
                    }
                    if (playAtFrameRate)
                    {
                        var wait = next - DateTime.Now;
                        if (wait > TimeSpan.Zero)
                        {
                            Thread.Sleep(wait);
                        }
                        next = DateTime.Now + interval;
                    }
                    if (StopRequested)
                    {
                        return;
                    }
                    Marshal.Copy(frame, 0, FrameBuf, frameSize);
                    _FrameDecoded = true;
                    lastData = DateTime.Now;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                watchdog.Dispose();
                _ThreadStopped = true;
            }
        }

        private void KillDecoder()
        {
            try
            {
                if (Decoder != null && !Decoder.HasExited)
                {
                    Decoder.Kill();
                }
            }
            catch (Exception)
            {
            }
        }

        public int StopThread(int timeoutMs)
        {
            StopRequested = true;
            if (DecodeThread == null || DecodeThread.Join(timeoutMs))
            {
                DecodeThread = null;
                return 0;
            }
            return -1;
        }

        public int StopStreaming()
        {
            if (FrameBuf != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(FrameBuf);
                FrameBuf = IntPtr.Zero;
            }
            return 0;
        }

        public int CloseFile()
        {
            try
            {
                KillDecoder();
                Decoder?.Dispose();
                Decoder = null;
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private string InputOptions()
        {
            return Url.StartsWith("rtsp://", StringComparison.OrdinalIgnoreCase) ? "-rtsp_transport tcp -fpsprobesize 1 " : "";
        }
    }
}
