/*
 * Copies a directory tree and collects files matching several wildcard patterns. CopyDirectory
 * checks the source, creates the destination, copies the top-level files, then recurses into
 * subdirectories only when copySubDirs is set, passing the flag down.
 */
using System;
using System.IO;
using System.Linq;

namespace GeneralLib.FileUtil
{
	public class DirectoryUtil
	{
		/// <summary>  
		/// 递归复制文件夹从一个文件夹到另一个位置  
		/// Copy不会删除源目录  
		/// </summary>  
		/// <param name="sourceDirName">源文件夹的路径，必须已存在才能拷贝</param>  
		/// <param name="destDirName">目标文件夹的路径，不存在时自动创建；已存在同名文件时抛出异常，不会覆盖</param>  
		/// <param name="copySubDirs">是否复制子文件夹</param>  
		public static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs)
		{
			// 如果源文件夹不存在，则抛出异常  
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);
			if (!dir.Exists)
			{
				throw new DirectoryNotFoundException(
					"Source directory does not exist or could not be found: "
					+ sourceDirName);
			}

			// 获取子文件夹信息  
			DirectoryInfo[] subDirs = dir.GetDirectories();

			// 如果目标文件夹不存在，则创建它  
			if (!Directory.Exists(destDirName))
			{
				// CreateDirectory also creates any missing parent folders of the destination.
				Directory.CreateDirectory(destDirName);
			}

			// 获取文件信息数组
			FileInfo[] fileInfos = dir.GetFiles();
			// 遍历每个文件，并复制到目标路径
			foreach (FileInfo file in fileInfos)
			{
				string destFilePath = Path.Combine(destDirName, file.Name);
				// Passing false makes an existing destination file throw an IOException; files
				// copied before it stay in place.
				file.CopyTo(destFilePath, false);
			}

			// 如果需要复制子文件夹，则递归调用CopyDirectory方法  
			if (copySubDirs)
			{
				// 创建子文件夹在目标文件夹下面  
				foreach (DirectoryInfo subDir in subDirs)
				{
					string destSubDirPath = Path.Combine(destDirName, subDir.Name);
					// Each level rebuilds the destination from the subfolder name, mirroring the
					// source layout under destDirName.
					CopyDirectory(subDir.FullName, destSubDirPath, copySubDirs);
				}
			}
		}

		/// <summary>
		/// 获取指定文件夹（包括子目录）下符合后缀名要求的文件
		/// </summary>
		/// <param name="sourceFolder">文件夹路径</param>
		/// <param name="filters">后缀名</param>
		/// <returns></returns>
		public static string[] GetFiles(string sourceFolder, string filters, SearchOption searchOption)
		{
			// Patterns are split on '|' and each runs as its own search, with the results
			// concatenated in order. For example, "*.txt|*.log" runs two searches, and a file
			// matching two patterns such as "*.txt|a.*" appears twice.
			return filters.Split('|').SelectMany(filter => Directory.GetFiles(sourceFolder, filter, searchOption)).ToArray();
		}
	}
}
