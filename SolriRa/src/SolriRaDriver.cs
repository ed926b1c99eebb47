/*
 * Holds the driver's state: a device-monitoring WebSocket, three string callbacks for orders,
 * messages and camera state, and flags for whether weight and volume are required. Each instance
 * pairs a package-processing thread with a running flag, and an image-saving thread with a queue
 * of storage entries bounded by a size constant.
 */
using ImageSaver;
using LogisticsBaseCSharp;
using log4net;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;

using WebSocketSharp;
using System.Runtime;

namespace SolriRa
{
	/// <summary>
	/// Static members here are shared by every SolriRaDriver instance in the process, so the
	/// socket, callbacks and flags are not per-driver state.
	/// </summary>
	public class SolriRaDriver
	{
        public static WebSocket wsDeviceMonitorSocket;

		/// <summary>
		/// Until a delegate is assigned this is null, and invoking it directly then throws a
		/// NullReferenceException.
		/// </summary>
		public static Action<string> SendOrder;

		public static Action<string> SendMessage;

		public static Action<string> SendCameraStste;

		public static string orgName;

		public static string operationType;

		public static string OrgCodeName;

		public static string OpCodeName;

		public static string Key1;

		public static string Key2;

		public static string RunMode;

		public string mainProgramExePath;

		public string imagePath;

		public string websocketUrl;

		public string configPath;

		public bool isWebsocketConnect;

		public int scanSpanLimit;

		private static readonly List<string> codeList;

		private static readonly List<string> codeList2;

		private List<string> cameraConfig;

		private static bool needWeight;

		private static bool needVolume;

		/// <summary>
		/// This limit is separate from the 128-entry cap on the image queue.
		/// </summary>
		private const int MAXQUEUESIZE = 64;

		private LogisticsWrapper dwsManager;

		private List<BaseCodeData> packageItemsList;

		private Thread processPackageThread;

		private bool isRunningDWS;

		private Dictionary<string, int> realImagecount;

		private List<PlatformComponent> m_ComponentList;

		/// <summary>
		/// Readonly fixes only the reference; any caller can still add to or remove from the list.
		/// </summary>
		public static readonly List<string> temp;

		/// <summary>
		/// Being readonly, the lock target cannot be replaced, so every thread always locks the
		/// same object.
		/// </summary>
		private readonly object lockObj;

		private Thread imageSaveThread;

		private bool isRunning;

		private Queue<ImageStorageInfo> m_imageQueue;

		private const int MaxImageQueueSize = 128;
	}
}
