using System;
using System.Windows.Forms;
using System.Threading;
using System.Security;
using System.Security.Principal;

namespace SysAdminViewer {
	internal static class Program {
		#region Variables
		private static MainForm _rootForm;
		private static WindowsIdentity _id;
		#endregion
		#region Entry point
		/// <summary>
		/// Точка входа в приложение
		/// </summary>
		[global::System.STAThread]
		private static void Main() {
			// Application.Run sits in the finally block and runs only once the main form exists, so
			// an exception from setup leaves Main at once instead of a loop with no window.
			try {
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
				// The exception mode and the text rendering default must be set before any window
				// exists, which is why MainForm is created last.
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
				Application.ThreadException += Application_ThreadException;
				Application.ThreadExit += Application_ThreadExit;
				// Both exit events share one handler. It sets _id to null and checks IsDisposed,
				// so a second call disposes nothing twice.
				Application.ApplicationExit += Application_ThreadExit;
				AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
				
				if (_id == null) {
					_id = WindowsIdentity.GetCurrent();
				}

				WindowsPrincipal principal = new WindowsPrincipal(_id);
				// The principal policy covers threads created later; the current thread gets its
				// principal here.
				Thread.CurrentPrincipal = principal;

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				if (_rootForm == null) {
					_rootForm = new MainForm();
				}
			} catch (ArgumentNullException) {
				throw;
			} catch (SecurityException) {
				throw;
			} finally {
				if (_rootForm != null) {
					Application.Run(_rootForm);
				}
			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			if(sender!=null && e!=null && e.ExceptionObject!=null) {
				// Errors raised outside the UI thread reuse the UI handler.
				Application_ThreadException(sender, new ThreadExceptionEventArgs((Exception) e.ExceptionObject));
			}
		}

		private static void Application_ThreadExit(object sender, EventArgs e) {
			try {
				AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
				Application.ThreadExit -= Application_ThreadExit;
				Application.ApplicationExit -= Application_ThreadExit;
				Application.ThreadException -= Application_ThreadException;
			} catch (NullReferenceException) {
				//ignored
			} finally {
				if (_id != null) {
					_id.Dispose();
				}
				_id = null;
				if(_rootForm != null && _rootForm.IsDisposed == false) {
					_rootForm.Dispose();
				}
			}
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			if (e != null && e.Exception != null) {
				// The type is matched exactly: a SecurityException is ignored, and every other error,
				// the program's own SysAdminException or any other type, shows the message.
				if (e.Exception.GetType()==typeof(SecurityException)) return;

				MessageBox.Show(Properties.Resources.DefaultErrorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, 0);
			}
		}
		#endregion
	}
}
