namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Способ передачи прочитанного штрих-кода
	/// </summary>
	public enum HandlerTypesEnum
	{
		/// <summary>
		/// Активное окно
		/// </summary>
		Ws,
		/// <summary>
		/// Буфер обмена
		/// </summary>
		Clipboard,
		/// <summary>
		/// Собственное окно
		/// </summary>
		OwnWindow,
		/// <summary>
		/// Буфер клавиатуры
		/// </summary>
		Emulator
	}
}
