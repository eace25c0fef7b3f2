using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Enums;
using System;
using System.Windows.Media.Imaging;

namespace Interfaces
{
	public interface IEncashmentManager
	{
		/// <summary>
		/// Unlike PerformEncash, this takes only a user id and prints no check.
		/// </summary>
		EncashResult PerformRemoteEncash(int userId, bool isPartialEncashment = false);

		/// <summary>
		/// Произвести инкассацию
		/// </summary>
		EncashResult PerformEncash(int userId, string userName, string userLogin, bool encashWithoutCassette,
			bool printEncashmentCheck = true, bool isPartialEncashment = false, Action preparePrintRecript = null);

		/// <summary>
		/// Получить содержимое чека инкассации для отправки на почту
		/// </summary>
		/// <returns></returns>
		string GetEncashCheckForEmail(long cassetteId, int userId, string userName, string userLogin);

		/// <summary>
		/// Распечатать чек инкассации
		/// </summary>
		/// <returns></returns>
		bool PrintEncashCheck(int userId, string userName, string userLogin);

	    /// <summary>
        /// Распечатать чек инкассации
        /// </summary>
        /// <returns></returns>
		bool PrintEncashCheck(int userId, string userName, string userLogin, long cassetteId);
    }

	/// <summary>
	/// The encashment check as an image. Split from IEncashmentManager: its WPF return type is
	/// absent from Mono, where a class implementing it does not load (README).
	/// </summary>
	public interface IEncashCheckImageProvider
	{
		/// <summary>
		/// Получить изображение чека инкассации
		/// </summary>
		/// <param name="imageWidth">bitmap image width</param>
		/// <param name="imageHeight">bitmap image height</param>
		/// <returns></returns>
		BitmapImage GetEncashCheckImage(long cassetteId, int userId, string userName, string userLogin, int imageWidth, int imageHeight);
    }
}
