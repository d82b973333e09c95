/*
 * Maps a result row with a nullable small integer and a nullable string of up to 4000 characters,
 * filled by LINQ to SQL through the Storage fields.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;

	public class fn_parametrosSefazUrlQrCodeResult
	{

		/// <summary>
		/// SmallInt maps to short. The type is nullable, so a NULL column gives null rather than 0.
		/// </summary>
		private System.Nullable<short> _cod;

		private string _vConfig;

		public fn_parametrosSefazUrlQrCodeResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cod", DbType="SmallInt")]
		public System.Nullable<short> cod
		{
			get
			{
				return this._cod;
			}
			set
			{
				if ((this._cod != value))
				{
					this._cod = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(4000) is the widest string column in these files. Null is kept as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vConfig", DbType="NVarChar(4000)")]
		public string vConfig
		{
			get
			{
				return this._vConfig;
			}
			set
			{
				if ((this._vConfig != value))
				{
					this._vConfig = value;
				}
			}
		}
	}
}
