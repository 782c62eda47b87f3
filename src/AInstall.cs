/*
 * Installer that, when the install is committed, writes the folder of the installed executable as
 * the InstallLocation value of a fixed uninstall registry key. Install, Uninstall and Rollback
 * only defer to the base class.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Microsoft.Win32;
using System.Configuration.Install;

namespace SysAdminViewer {
	[global::System.ComponentModel.RunInstaller(true)]
	public sealed class  AInstall: Installer  {
		public AInstall() {
		}
		#region Overrides

		public override void Install(IDictionary stateSaver) {
			base.Install(stateSaver);
		}

		public override void Uninstall(IDictionary savedState) {
			base.Uninstall(savedState);
		}

		public override void Rollback(IDictionary savedState) {
			base.Rollback(savedState);
		}

		public override void Commit(IDictionary savedState) {
			try {
				string assDir = string.Empty;
				if (Context != null) {
					assDir = Context.Parameters["assemblypath"];
				} else {
					// Used only when there is no install context: the Program Files folder plus a
					// fixed subfolder.
					assDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Welvalix Applications\SelsaNex\";
				}

				if (string.IsNullOrEmpty(assDir) == false) {
					// The path is lowercased first so the exe name matches in any case, e.g.
					// "C:\Apps\SelsaNex.exe" is stored as "c:\apps\".
					assDir = assDir.ToLowerInvariant();
					if (assDir.Contains("selsanex.exe")) {
						assDir = assDir.Replace(@"selsanex.exe", string.Empty);
					}

					RegistryKey obR = Registry.LocalMachine;
					if (obR != null) {
						// HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{D1F90B49-0660-4F8B-9671-113FFF304C00}
						RegistryKey obKey = obR.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{D1F90B49-0660-4F8B-9671-113FFF304C00}", true);
						try {
							// If the key does not exist, OpenSubKey gives null and nothing is
							// written.
							if (obKey != null) {
								obKey.SetValue("InstallLocation", assDir);
							}
						} catch {
							throw;
						} finally {
							if (obKey != null) {
								obKey.Close();
							}
							obR.Close();
							obR = null;
						}
					}
				}
			} finally {
				// The base commit runs even if the registry write throws, and the exception still
				// propagates afterwards.
				base.Commit(savedState);
			}
		}

		#endregion
	}
}
