using System;
using System.IO;
using System.Reflection;
using System.Linq;

namespace UseEmbeddedAsseblies {
	/// <summary>
	///     Provides helper methods needed for the current plugin
	/// </summary>
	internal class ResourceHelper {
		/// <summary>
		/// Sets the AssemblyResolve handler to use assemblies from embedded resources.
		/// Embedded assemblies names should end in .dll for the helper to find it.
		/// :IMPORTANT: This should get called during Main initialization code before any
		///                  embedded assembly is accessed.
		/// </summary>
		/// <example>
		/// Main () {
		///      ResourceHelper.UseEmbeddedAssemblies("myNs.mydir");
		/// }
		/// </example>
		internal static void UseEmbeddedAssemblies(string assemblyNamespace) {
			// Handlers pile up, so calling this more than once registers duplicate resolvers.
			AppDomain currentDomain = AppDomain.CurrentDomain;

			currentDomain.AssemblyResolve += ((sender, args) => {
				string name = args.Name.Split(',')[0] + ".dll";
				using Stream res =
					Assembly.GetExecutingAssembly().GetManifestResourceStream(
						string.Format("{0}.Resources.{1}", assemblyNamespace, name));
				// Null lets the runtime go on with its normal probing or fail.
				if (res == null) {
					return null;
				}
				byte[] data = new byte[res.Length];
				// A single Read may return fewer bytes than asked; this code assumes it fills
				// the whole buffer.
				res.Read(data, 0, (int)res.Length);
				return Assembly.Load(data);
			});
		}

		/// <summary>
		/// Exception thrown when can't extract the resource file
		/// </summary>
		internal class ExtractResultException : Exception {
			private ExtractResult m_result;
			public ExtractResult Result {
				get { return m_result; }
			}

			public ExtractResultException(ExtractResult result) {
				m_result = result;
			}

			public ExtractResultException(ExtractResult result, Exception e)
				: base("", e) {
				m_result = result;
			}
		}
		/// <summary>
		/// Extract resource into given file path
		/// Throws ExtractResultExceptionc in case fails to extract
		/// </summary>
		/// <param name="resource"></param>
		/// <param name="full_path"></param>
		internal static void ExtractResourceToFile(string resource, string full_path) {
			try {
				using Stream file_stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
				if (file_stream == null) {
					throw new ExtractResultException(ExtractResult.ResourceNotFound);
				}
				//check if there's enough space on disc to save the file
				try {
					string driveName = System.IO.Path.GetPathRoot(full_path);
					var drive = (from d in DriveInfo.GetDrives()
								 where d.Name == driveName
								 select d).First();
					// Only a confirmed shortage aborts; any error while finding the drive is
					// swallowed below and the write is still attempted.
					if (drive.AvailableFreeSpace < file_stream.Length) {
						throw new ExtractResultException(ExtractResult.DiskFull);
					}
				} catch (ExtractResultException) {
					// Rethrow so the DiskFull result reaches the caller instead of being swallowed
					// by the catch-all.
					throw;
				} catch { }

				byte[] data = new byte[file_stream.Length];
				file_stream.Read(data, 0, (int)file_stream.Length);
				File.WriteAllBytes(full_path, data);
				// Replaces all attributes with Hidden alone.
				File.SetAttributes(full_path, FileAttributes.Hidden);
			}
			catch (PathTooLongException e) {
				// Must come before the IOException catch because PathTooLongException derives from
				// IOException.
				throw new ExtractResultException(ExtractResult.PathTooLong, e);
			}
			catch (IOException e) {
				throw new ExtractResultException(ExtractResult.CanNotWriteFile, e);
			}
		}

		/// <summary>
		/// Extract result codes
		/// </summary>
		internal enum ExtractResult {
			OK,
			ResourceNotFound,
			DiskFull,
			PathTooLong,
			CanNotWriteFile
		}

	}
}
