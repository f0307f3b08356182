using System;
using System.ComponentModel;
using System.Linq;
using AlsaZo;
using static AlsaZo.Megacad;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
	/// <summary>
	/// Альтернативная таблица с информацией о макросах
	/// </summary>
	[XmlRoot( "Basic" )]
	public class MTproBasicInfo
	{
		#region Свойства

		/// <summary>
		/// Получает или задает имя позиции.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.PosName" )]
		public string PosName { get; set; }

		/// <summary>
		/// Получает/задает краткое описание.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Description" )]
		public string Description { get; set; }

		/// <summary>
		/// Получает или задает длинные описания.
		/// </summary>
		[XmlIgnore]
		public List<string> DescriptionLongList { get; set; }

		/// <summary>
		/// Длинные описания
		/// </summary>
		public string[] DescriptionLong
		{
			// Serialized in place of DescriptionLongList, which is XmlIgnore.
			get
			{
				return DescriptionLongList.ToArray();
			}
			set
			{
				// The setter clears the list and fills it again, so DescriptionLongList must not
				// be null and a null value would throw.
				DescriptionLongList.Clear();
				foreach( var s in value )
					DescriptionLongList.Add( s );
			}
		}

		/// <summary>
		/// Получает или задает арктикль.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Artikel" )]
		public string Artikel { get; set; }

		/// <summary>
		/// Получает или задает имя положения.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.PositionArt" )]
		public string PositionArt { get; set; }

		/// <summary>
		/// Получает или задает комнату.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Room" )]
		public string Room { get; set; }

		/// <summary>
		/// Получает или задает цена материала.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.PriceMaterial" )]
		public double PriceMaterial { get; set; }

		/// <summary>
		/// Получает или задает Цена работы.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.PriceWork" )]
		public double PriceWork { get; set; }

		/// <summary>
		/// Получает или задает PriceWorkP.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.PriceWorkP" )]
		public double PriceWorkP { get; set; }

		/// <summary>
		/// Получает или задает скидку.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Discount" )]
		public double Discount { get; set; }

		/// <summary>
		/// Получает или задает DiscountP.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.DiscountP" )]
		public double DiscountP { get; set; }

		/// <summary>
		/// Получает или задает EstimatedHours.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.EstimatedHours" )]
		public double EstimatedHours { get; set; }

		/// <summary>
		/// Получает или задает Vat.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Vat" )]
		public double Vat { get; set; }

		/// <summary>
		/// Получает или задает DeliveryNr.
		/// </summary>
		public string DeliveryNr { get; set; }

		/// <summary>
		/// Получает или задает DeliveryDate.
		/// </summary>
		public DateTime DeliveryDate { get; set; }

		/// <summary>
		/// Получает или задает InvoiceNr.
		/// </summary>
		public string InvoiceNr { get; set; }

		/// <summary>
		/// Получает или задает InvoiceDate.
		/// </summary>
		public DateTime InvoiceDate { get; set; }

		/// <summary>
		/// Получает или задает Picture.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Picture" )]
		public string Picture { get; set; }

		/// <summary>
		/// Получает или задает Unit.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Unit" )]
		public string Unit { get; set; }

		/// <summary>
		/// Получает или задает Category1.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Category1" )]
		public string Category1 { get; set; }

		/// <summary>
		/// Получает или задает Category2.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Category2" )]
		public string Category2 { get; set; }

		/// <summary>
		/// Получает или задает QtyOrdered.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.QtyOrdered" )]
		public int QtyOrdered { get; set; }

		/// <summary>
		/// Получает или задает QtyInDrawing.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.QtyInDrawing" )]
		[XmlIgnore]
		public int QtyInDrawing { get; set; }

		/// <summary>
		/// Получает или задает IsMacro.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.IsMacro" )]
		public bool IsMacro { get; set; }

		/// <summary>
		/// Получает или задает IsModified.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.IsModified" )]
		public bool IsModified { get; set; }

		/// <summary>
		/// Получает или задает Custom01.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom01" )]
		public string Custom01 { get; set; }

		/// <summary>
		/// Получает или задает Custom02.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom02" )]
		public string Custom02 { get; set; }

		/// <summary>
		/// Получает или задает Custom03.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom03" )]
		public string Custom03 { get; set; }

		/// <summary>
		/// Получает или задает Custom04.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom04" )]
		public string Custom04 { get; set; }

		/// <summary>
		/// Получает или задает Custom05.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom05" )]
		public string Custom05 { get; set; }

		/// <summary>
		/// Получает или задает Custom06.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom06" )]
		public string Custom06 { get; set; }

		/// <summary>
		/// Получает или задает Custom07.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom07" )]
		public string Custom07 { get; set; }

		/// <summary>
		/// Получает или задает Custom08.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom08" )]
		public string Custom08 { get; set; }

		/// <summary>
		/// Получает или задает Custom09.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom09" )]
		public string Custom09 { get; set; }

		/// <summary>
		/// Получает или задает Custom10.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Custom10" )]
		public string Custom10 { get; set; }

		/// <summary>
		/// Получает или задает ширину.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Width" )]
		public double Width { get; set; }

		/// <summary>
		/// Получает или задает глубину.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Depth" )]
		public double Depth { get; set; }

		/// <summary>
		/// Получает или задает высоту.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.Height" )]
		public double Height { get; set; }

		/// <summary>
		/// Получает или задает флаг необходимости отрисовки отверстия.
		/// </summary>
		[DisplayNameEx( "MTproBasicInfo.DrawHoles" )]
		public bool DrawHoles { get; set; }


		/// <summary>
		/// Получает или задает флаг необходимости отрисовки габаритного параллелепипеда.
		/// </summary>
		public bool DrawGabarit { get; set; }

		/// <summary>
		/// Получает или задает флаг созданных отверстий.
		/// </summary>
		public bool HolesCreated { get; set; }

		/// <summary>
		/// Получает или задает флаг взорванного положения.
		/// </summary>
		public bool Exploded { get; set; }

		/// <summary>
		/// Получает или задает Layer.
		/// </summary>
		public uint Layer { get; set; }

		/// <summary>
		/// Получает или задает Group.
		/// </summary>
		public uint Group { get; set; }

		/// <summary>
		/// Получает или задает коллекцию идентификаторов.
		/// </summary>
		[Browsable( false )]
		[XmlIgnore]
		public List<uint> Ids { get; set; }

		/// <summary>
		/// Получает или задает MegaCAD.
		/// </summary>
		[XmlIgnore]
		public bool MegaCAD { get; set; }

		#endregion Свойства

		#region Конструкторы

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="MTproBasicInfo"/>.
		/// </summary>
		public MTproBasicInfo()
		{
			// Both constructors set the same defaults. Layer and Group start as the invalid
			// attribute, which means none has been assigned yet.
			this.Unit = Global.SettingsData.OrdPosDefUnit;
			this.QtyInDrawing = 1;
			this.QtyOrdered = 1;
			Ids = new List<uint>();
			DescriptionLongList = new List<string>();
			MegaCAD = true;
			Layer = Call.InvalidAttribute();
			Group = Call.InvalidAttribute();
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="MTproBasicInfo"/>.
		/// </summary>
		/// <param name="pos">POS.</param>
		public MTproBasicInfo( string pos )
		{
			this.PosName = pos;
			this.Unit = Global.SettingsData.OrdPosDefUnit;
			this.QtyInDrawing = 1;
			this.QtyOrdered = 1;
			Ids = new List<uint>();
			DescriptionLongList = new List<string>();
			MegaCAD = true;
			Layer = Call.InvalidAttribute();
			Group = Call.InvalidAttribute();
		}

		#endregion Конструкторы

		#region Методы

		/// <summary>
		/// Создает копию.
		/// </summary>
		/// <returns>Копия.</returns>
		internal MTproBasicInfo Clone()
		{
			var r = new MTproBasicInfo();
			CopyTo( r );
			return r;
		}

		/// <summary>
		/// Shortens every long description to 230 characters in place.
		/// </summary>
		internal void CheckLongDescription()
		{
			for ( int long_index = 0; long_index < DescriptionLongList.Count; long_index++ )
			{
				DescriptionLongList[long_index] = DescriptionLongList[long_index].Truncate( 230 );
			}
		}

		/// <summary>
		/// Копирует все поля в other.
		/// </summary>
		/// <param name="other">Объект, в который необходимо скопировать поля</param>
		public void CopyTo( MTproBasicInfo other )
		{
			// The long descriptions are cut to 230 characters while copying, so a copy can differ
			// from its source. Ids and DescriptionLongList are cleared and refilled in the target,
			// not shared with it.
			other.PosName = PosName;
			other.Description = Description;
			other.DescriptionLongList.Clear();
			foreach ( var item in this.DescriptionLongList )
			{
				other.DescriptionLongList.Add( item.Truncate( 230 ) );
			}
			other.Artikel = Artikel;
			other.PositionArt = PositionArt;
			other.Room = Room;
			other.PriceMaterial = PriceMaterial;
			other.PriceWork = PriceWork;
			other.PriceWorkP = PriceWorkP;
			other.Discount = Discount;
			other.DiscountP = DiscountP;
			other.EstimatedHours = EstimatedHours;
			other.Vat = Vat;
			other.DeliveryNr = DeliveryNr;
			other.DeliveryDate = DeliveryDate;
			other.InvoiceNr = InvoiceNr;
			other.InvoiceDate = InvoiceDate;
			other.Picture = Picture;
			other.Unit = Unit;
			other.Category1 = Category1;
			other.Category2 = Category2;
			other.QtyOrdered = QtyOrdered;
			other.QtyInDrawing = QtyInDrawing;
			other.IsMacro = IsMacro;
			other.IsModified = IsModified;
			other.Custom01 = Custom01;
			other.Custom02 = Custom02;
			other.Custom03 = Custom03;
			other.Custom04 = Custom04;
			other.Custom05 = Custom05;
			other.Custom06 = Custom06;
			other.Custom07 = Custom07;
			other.Custom08 = Custom08;
			other.Custom09 = Custom09;
			other.Custom10 = Custom10;
			other.Width = Width;
			other.Depth = Depth;
			other.Height = Height;
			other.DrawHoles = DrawHoles;
			other.DrawGabarit = DrawGabarit;
			other.HolesCreated = HolesCreated;
			other.Exploded = Exploded;
			other.MegaCAD = this.MegaCAD;
			other.Layer = Layer;
			other.Group = Group;
			other.Ids.Clear();
			other.Ids.AddRange( Ids );
		}

		/// <summary>
		/// Создает экземпляр класса (структуры) по указанному пути к макроопределению
		/// </summary>
		/// <param name="fname">Путь к файлу</param>
		/// <returns>Необходимая информация</returns>
		public static MTproBasicInfo FromMacFile( string fname )
		{
			// Returns null when the macro file gives no info block, so callers must check for
			// null.
			var area = new CMegaRect();
			var info = Call.GetMacroFileInfoXY( fname, area );
			if ( info == null ) return null;
			if ( info.info == null ) return null;
			var list = info.info.ToList();
			return (MTproBasicInfo)XmlSettings.ReadFromXmlList( list, typeof( MTproBasicInfo ) );
		}


		/// <summary>
		/// Only compares the name, the descriptive fields and QtyOrdered. Prices, dimensions and
		/// Ids do not count, and a null argument returns true.
		/// </summary>
		public bool Equals( MTproBasicInfo other )
		{
			if ( other == null )
				return true;

			return
				this.PosName == other.PosName &&
				this.Description == other.Description &&
				this.Artikel == other.Artikel &&
				this.PositionArt == other.PositionArt &&
				this.Room == other.Room &&
				this.QtyOrdered == other.QtyOrdered
				;
		}

		#endregion Методы


		public bool DisableElementList;
	}

	/// <summary>
	/// Специальный обработчик, который вычисляет матрицу трансформации и применяет её к объектам.
	/// </summary>
	public class RotationHandler
	{
		/// <summary>
		/// Each entry holds the node, its origin when added, and its rotation in degrees per axis.
		/// </summary>
		List<Tuple<NodeObject, CVector3D, CVector3D>> items;

		/// <summary>
		/// Возвращает количество объектов для поворота.
		/// </summary>
		/// <value>Кол-во элементов.</value>
		public int Count
		{
			get
			{
				return this.items.Count;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="RotationHandler" />.
		/// </summary>
		public RotationHandler()
		{
			this.items = new List<Tuple<NodeObject, CVector3D, CVector3D>>();
		}

		/// <summary>
		/// Добавляет в конец элемент.
		/// </summary>
		/// <param name="source">Объект для добавления.</param>
		/// <returns>Успех операции.</returns>
		public bool Add( NodeObject source )
		{
			CVector3D rotationVector = source.GetRotation();
			// A node with a zero rotation vector is not stored, and false tells the caller so;
			// RemoveLast should only pair with an Add that returned true.
			if ( rotationVector.GetLength() > double.Epsilon )
			{
				CVector3D origin = source.GetOrigin();
				this.items.Add( Tuple.Create( source, origin, rotationVector ) );
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Удаляет последний объект.
		/// </summary>
		public void RemoveLast()
		{
			this.items.RemoveAt( items.Count - 1 );
		}

		/// <summary>
		/// Вычисляет матрицу трансформации.
		/// </summary>
		/// <param name="index">Индекс элемента.</param>
		/// <returns>Матрица трансформации.</returns>
		public CMat44 GetMatrix( int index )
		{
			// Rotates about X, then Y, then Z, converting the degree values to radians. Changing
			// this order gives a different result for rotations about more than one axis.
			var rotation = this.items[index].Item3;
			var transform = new CMat44();
			transform.RotateAxisX( MtConvert.DegToRad( rotation.x ) );
			transform.RotateAxisY( MtConvert.DegToRad( rotation.y ) );
			transform.RotateAxisZ( MtConvert.DegToRad( rotation.z ) );
			return transform;
		}

		/// <summary>
		/// Определяет, подлежит ли элемент с указанным индексом к применению к объекту <paramref name="source"/>.
		/// </summary>
		/// <param name="source">Объект-приемник.</param>
		/// <param name="index">Индекс элемента.</param>
		/// <returns>Для остальных объектов <see langword="true"/>.</returns>
		public bool CanApplyTo( NodeObject source, int index )
		{
			// A node is never rotated by its own entry, only by the others.
			return !object.ReferenceEquals( this.items[index].Item1, source );
		}

		/// <summary>
		/// Возвращает начало координат для вычисления матрицы для описанного элемента.
		/// </summary>
		/// <param name="index">Индекс элемента.</param>
		/// <returns>Точка трансформации.</returns>
		public CVector3D GetOrigin( int index )
		{
			return this.items[index].Item2;
		}

		/// <summary>
		/// Применяет все трансформации к указанному тегу.
		/// </summary>
		/// <param name="source">Передвигаемый тег.</param>
		/// <param name="obj">Трехмерное представление тега.</param>
		public void ApplyTo( NodeObject source, CMegaObj3D obj )
		{
			// Entries are applied from the last added to the first, each about its own origin:
			// move to the origin, rotate, move back. The order matters because the rotations are
			// about different points.
			for ( int i = this.items.Count - 1; i >= 0; i-- )
			{
				if ( this.CanApplyTo( source, i ) )
				{
					var origin = this.GetOrigin( i );
					var transform = this.GetMatrix( i );

					// Works on a clone of the body transform and sets the result back on the
					// object.
					var objTransform = obj.GetBodyTransform().Clone();
					objTransform.Move( -origin );
					objTransform *= transform;
					objTransform.Move( origin );
					obj.SetBodyTransform( objTransform );
				}
			}
		}

		/// <summary>
		/// Применяет все трансформации к указанному тегу.
		/// </summary>
		/// <param name="source">Передвигаемый тег.</param>
		/// <param name="ecs">Мировых координат тега.</param>
		/// <returns>Трансформированные мировые координаты.</returns>
		public CMat44 ApplyTo( NodeObject source, CMat44 ecs )
		{
			for ( int i = this.items.Count - 1; i >= 0; i-- )
			{
				if ( this.CanApplyTo( source, i ) )
				{
					var origin = this.GetOrigin( i );
					var transform = this.GetMatrix( i );

					// The ecs passed in is changed by these calls and also returned.
					ecs.Move( -origin );
					ecs *= transform;
					ecs.Move( origin );
				}
			}

			return ecs;
		}

		internal void CopyFrom( RotationHandler rotationHandler )
		{
			// Copies the list of entries, so later Add or RemoveLast on one handler does not
			// change the other. The node and vector objects in the entries are still shared
			// between both.
			this.items = new List<Tuple<NodeObject, CVector3D, CVector3D>>( rotationHandler.items );
		}
	}
}
