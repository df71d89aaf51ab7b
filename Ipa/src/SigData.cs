/*
 * Loads map drawing patterns from binary files in GlobalData.SysDir and hands them out by
 * signature number. LoadData reads all area, line and text patterns into static dictionaries, but
 * for point symbols it reads only SigSymbol.inx; GetSigSymbol parses each symbol from
 * SigSymbol.dat on first request and caches it. Each record starts with a head byte and an Int32
 * size, after which SigLine, SigText and SigSymbol parse their own fields, SigSymbol building its
 * parts as SymbolArea, SymbolLine and SymbolText objects. The GetSig overloads turn strings such
 * as "1301;2305" into the brush, pen and priority used for drawing, and the Draw methods render
 * symbols and text with WPF.
 */
namespace Ipa {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows;
	using System.Windows.Media;

	/// <summary>
	/// 現図ビューアー用のパターンデータリーダー
	/// </summary>
	public static class SigData {
		static Dictionary<Int16, SigArea>	m_sigArea;
		static Dictionary<Int16, SigLine>	m_sigLine;
		static Dictionary<Int16, SigText>	m_sigText;
		/// <summary>
		/// Cache of symbols already parsed from SigSymbol.dat, filled lazily by GetSigSymbol.
		/// </summary>
		static Dictionary<Int16, SigSymbol>	m_sigSymbol;
		/// <summary>
		/// Maps a symbol number to the offset of its record in SigSymbol.dat, as read from
		/// SigSymbol.inx.
		/// </summary>
		static Dictionary<Int16, int>		m_inxSymbol;

		static string		m_dir;
		static SigArea		m_currArea;
		static SigLine		m_currLine;
		static SigText		m_currText;
		static SigSymbol	m_currSymbol;

		static SigData() {
			m_sigArea		= new Dictionary<short, SigArea>();
			m_sigLine		= new Dictionary<short, SigLine>();
			m_sigText		= new Dictionary<short, SigText>();
			m_sigSymbol		= new Dictionary<short, SigSymbol>();
			m_inxSymbol		= new Dictionary<short, int>();

			// The directory is read once here; later changes to GlobalData.SysDir do not change
			// where the files are opened.
			m_dir			= GlobalData.SysDir;

			m_currArea      = null;
			m_currLine      = null;
			m_currText      = null;
			m_currSymbol    = null;
		}

		/// <summary>
		/// データの初期化、読み込み
		/// </summary>
		public static void LoadData() {
			// Everything is cleared first, including the symbol cache, so a reload also drops
			// symbols parsed earlier and lets them be re-read from the current files.
			m_sigArea.Clear();
			m_sigLine.Clear();
			m_sigText.Clear();
			m_sigSymbol.Clear();
			m_inxSymbol.Clear();

			m_currArea    = null;
			m_currLine    = null;
			m_currText    = null;
			m_currSymbol  = null;

			LoadSigArea();
			LoadSigLine();
			LoadSigText();
			// Only the symbol index is read here; GetSigSymbol loads each symbol when asked.
			LoadInxSymbol();
		}

		/// <summary>
		/// 面パターンの読み込み
		/// </summary>
		public static void LoadSigArea() {
			Int64		pos     = 0;
			byte		b;
			int			dataSize;
			Int64		base64	= 0;
			BinaryReader br     = null;
			SigArea		area	= null;

			br = new BinaryReader(File.OpenRead(m_dir+"\\SigArea.dat"));
			// With the bound at length minus one, records are read only while at least two bytes
			// remain by the count kept in pos.
			base64	= br.BaseStream.Length - 1;
			while(pos < base64) {
				b	= br.ReadByte();
				// A record must begin with a head byte; an end-of-file marker ends the loop
				// quietly, while any other byte shows an error and stops loading, keeping the
				// records read so far.
				if(SigBase.IsHeadH(b) == false) {
					if(SigBase.IsEndOfFile(b)) {
						break;
					}
					MessageBox.Show("Error Header - SigArea.dat");
					break;
				}
				dataSize	= br.ReadInt32();
				area		= new SigArea();
				area.Init(br);
				m_sigArea.Add(area.SigNo, area);
				// pos advances by the declared size plus 5 for the head byte and the Int32 size:
				// records of 20 and 30 bytes move pos from 0 to 25 to 60. The stream is advanced
				// only by area.Init, so pos and the stream agree only while Init consumes exactly
				// dataSize bytes. Dictionary.Add throws if a SigNo repeats.
				pos	+= dataSize + 5;
			}
			br.Close();
		}

		/// <summary>
		/// 線パターンの読み込み
		/// </summary>
		public static void LoadSigLine() {
			Int64		pos     = 0;
			byte		b;
			int			dataSize;
			Int64		base64	= 0;
			BinaryReader br		= null;
			SigLine		line;

			br = new BinaryReader(File.OpenRead(m_dir+"\\SigLine.dat"));
			base64	= br.BaseStream.Length - 1;
			while(pos < base64) {
				b	= br.ReadByte();
				if(SigBase.IsHeadH(b) == false) {
					if(SigBase.IsEndOfFile(b)) {
						break;
					}
					MessageBox.Show("Error Header - SigLine.dat");
					break;
				}
				dataSize	= br.ReadInt32();
				line		= new SigLine();
				line.Init(br);
				m_sigLine.Add(line.SigNo, line);
				// Same bookkeeping as LoadSigArea: 5 bytes of head and size plus the payload.
				pos	+= dataSize + 5;
			}
			br.Close();
		}

		/// <summary>
		/// 文字の読み込み
		/// </summary>
		public static void LoadSigText() {
			int			dataSize;
			Int64		pos     = 0;
			Int64		base64	= 0;
			BinaryReader br = null;
			SigText		text;

			br = new BinaryReader(File.OpenRead(m_dir+"\\SigText.dat"));
			base64	= br.BaseStream.Length - 1;
			while(pos < base64) {
				// Unlike the area and line files, no end-of-file marker is accepted here; any
				// non-head byte ends loading with an error.
				if(SigBase.IsHeadH(br.ReadByte()) == false) {
					MessageBox.Show("Error Header - SigText.dat");
					break;
				}
				dataSize	= br.ReadInt32();
				text		= new SigText();
				text.Init(br);
				m_sigText.Add(text.SigNo, text);
				pos	+= dataSize + 5;
			}
			br.Close();
		}

		/// <summary>
		/// 記号のインデクスファイルの読み込み
		/// </summary>
		public static void LoadInxSymbol() {
			short		sigNo;
			int			pos;
			Int64		pos1	= 0;
			Int64		pos2	= 0;
			BinaryReader br		= null;

			br = new BinaryReader(File.OpenRead(m_dir+"\\SigSymbol.inx"));
			// The index is a run of 6-byte entries, an Int16 number then an Int32 offset, so an
			// 18-byte file yields three entries; a trailing partial entry makes the reads throw at
			// the end of the stream.
			pos2	= br.BaseStream.Length;
			while(pos1 < pos2) {
				sigNo	= br.ReadInt16();
				pos		= br.ReadInt32();
				m_inxSymbol.Add(sigNo, pos);
				pos1	+= 6;
			}
			br.Close();
		}

		/// <summary>
		/// 面パターンからSigAreaを取得
		/// </summary>
		/// <param name="sigNo">記号通番</param>
		public static SigArea GetSigArea(Int16 sigNo) {
			SigArea ret	= null;
			if(m_sigArea.TryGetValue(sigNo, out ret)) {
				m_currArea	= ret;
			}
			else {
				ret	= null;
			}
			return ret;
		}

		/// <summary>
		/// 線パターンからSigLineを取得
		/// </summary>
		/// <param name="sigNo">記号通番</param>
		/// <returns>記号情報</returns>
		public static SigLine GetSigLine(Int16 sigNo) {
			SigLine ret	= null;
			if(m_sigLine.TryGetValue(sigNo, out ret)) {
				m_currLine	= ret;
			}
			else {
				ret	= null;
			}
			return ret;
		}

		/// <summary>
		/// 配置記号からSigTextを取得
		/// </summary>
		/// <param name="sigNo">記号通番</param>
		/// <returns>記号情報</returns>
		public static SigText GetSigText(Int16 sigNo) {
			SigText    ret = null;
			if(m_sigText.TryGetValue(sigNo, out ret)) {
				m_currText	= ret;
			}
			else {
				ret	= null;
			}
			return ret;
		}

		/// <summary>
		/// 配置記号からSigSymbolを取得
		/// </summary>
		/// <param name="sigNo">記号通番</param>
		/// <returns>記号情報</returns>
		public static SigSymbol GetSigSymbol(Int16 sigNo) {
			int			pos		= 0;
			SigSymbol	symbol	= null;
			BinaryReader br		= null;

			// A cached symbol is returned directly; otherwise the index gives its offset, and the
			// data file is opened just for this one record.
			if(m_sigSymbol.TryGetValue(sigNo, out symbol) == false) {
				if(m_inxSymbol.TryGetValue(sigNo, out pos)) {
					br = new BinaryReader(File.OpenRead(m_dir+"\\SigSymbol.dat"));
					// The stored offset points at the record head, so skipping 5 bytes (head byte
					// and Int32 size) lands on the symbol number that SigSymbol.Init reads first.
					br.BaseStream.Seek(pos+5, SeekOrigin.Begin);
					symbol  = new SigSymbol();
					symbol.Init(br);
					// Numbers missing from the index are not cached, so every request for them
					// repeats the lookup and returns null.
					m_sigSymbol.Add(sigNo, symbol);
					br.Close();
				}
			}
			if(symbol != null) {
				m_currSymbol	= symbol;
			}
			return symbol;
		}

		/// <summary>
		/// Sigからパスと色を取得
		/// </summary>
		/// <param name="sigNo">記号通番</param>
		public static void GetSingleSig(Int16 sigNo, ref SigArea area, ref SigLine line) {
			// Numbers below 2000 are area patterns and 2000 to 2999 are line patterns; anything
			// else leaves both references unchanged.
			if(sigNo < 2000) {
				area = GetSigArea(sigNo);
			}
			else if(sigNo < 3000) {
				line = GetSigLine(sigNo);
			}
		}

		/// <summary>
		/// Sigからパスと色を取得
		/// </summary>
		/// <param name="sn">記号通番21xxx</param>
		public static void GetSig(string sn, out SigArea area, out SigLine line) {
			Int16 sigNo;
			// A ';' separates two numbers. For "1301;2305" the first part goes to GetSigArea and
			// the second to GetSigLine; each part is routed by its own range, so two numbers in
			// the same range make the second lookup replace the first.
			int pos	= sn.IndexOf(';');
			area	= null;
			line	= null;
			// A leading ';' (pos 0) falls to the else branch, where Int16.Parse gets the whole
			// string and throws FormatException; non-numeric or out-of-range parts throw as well.
			if(pos > 0) {
				sigNo	= Int16.Parse(sn.Substring(0, pos));
				GetSingleSig(sigNo, ref area, ref line);
				sigNo	= Int16.Parse(sn.Substring(pos+1, sn.Length - pos - 1));
			}
			else {
				sigNo	= Int16.Parse(sn);
			}
			GetSingleSig(sigNo, ref area, ref line);
		}

		/// <summary>
		/// Sigからパスと色を取得
		/// </summary>
		/// <param name="sn">記号通番21xxx</param>
		public static void GetSig(string sn, out SolidColorBrush brush, out Pen pen, out Int16 dp) {
			SigArea area	= null;
			SigLine line	= null;
			brush		= null;
			pen			= null;
			dp			= 0;
			// An empty string yields a null brush and pen and priority 0 without any lookup.
			if(sn == "") {
				return;;
			}
			GetSig(sn, out area, out line);
			// The area supplies fill, outline and priority; a line then replaces the pen, and its
			// priority is used only when the area gave none or 0. For "1301;2305" the brush comes
			// from 1301 and the pen from 2305.
			if(area != null) {
				brush	= area.m_brush;
				pen		= area.m_pen;
				dp		= area.DarPr;
			}
			if(line != null) {
				pen		= line.m_pen;
				if(dp == 0) {
					dp		= line.DarPr;
				}
			}
		}
	}

	/// <summary>
	/// 線パターンクラス
	/// </summary>
	public class SigLine {
		public Int16 SigNo;			// 記号通番
		public Int16 DarPr;			// 描画優先度
		public Pen	m_pen;			// ペン

		public SigLine() {
		}

		/// <summary>
		/// 線パターンレコードの読み込み
		/// </summary>
		public void Init(BinaryReader br) {

			SigNo		= br.ReadInt16();
			DarPr		= br.ReadInt16();
			// The byte read here is a peek: if it is a line head a pen follows, otherwise
			// SigBase.BackStep is applied and the pattern has no pen.
			if(SigBase.IsHeadL(br.ReadByte())) {
				m_pen	= SigBase.ReadPen(br);
				// Up to two further pens may follow for multi-line patterns; they are read to keep
				// the stream in step but discarded, so only the first pen is drawn.
				if(SkipLine(br)) {		// 複線対応マルチライン
					SkipLine(br);
				}
			} else {
				m_pen	= null;
				SigBase.BackStep(br);
			}
		}

		/// <summary>
		/// マルチ線
		/// </summary>
		bool SkipLine(BinaryReader br) {
			if(SigBase.IsHeadL(br.ReadByte())) {
				SigBase.ReadPen(br);
				return true;
			}
			SigBase.BackStep(br);
			return false;
		}

		/// <summary>
		/// 描画
		/// </summary>
		public void Draw(DrawingContext dc, Geometry geom) {
			dc.DrawGeometry(null, m_pen, geom);
		}
	}

	/// <summary>
	/// 記号 面要素
	/// </summary>
	public class SymbolArea {
		/// <summary>
		/// Geometry type codes stored in m_gt; Draw picks the WPF geometry from them.
		/// </summary>
		const byte Type_Box       = 1;	// 1:矩形
		const byte Type_Circle    = 2;	// 2:円
		const byte Type_Poligon   = 3;	// 3:多角形
		const byte Type_Point     = 4;	// 4:点
		const byte Type_Line      = 5;	// 5:直線
		const byte Type_Arc       = 6;	// 6:円弧
		const byte Type_Lineguide = 7;	// 7:ガイド線

		SolidColorBrush m_brush;		// ブラシ
		List<Point>		m_pos;			// 座標
		Pen				m_pen;			// ペン
		byte			m_gt;
		float			m_start;
		float			m_end;

		public SymbolArea(BinaryReader br) {
			m_pos	= new List<Point>();
			m_brush	= null;
			Init(br);
		}

		/// <summary>
		/// 面要素を読み込み
		/// </summary>
		public void Init(BinaryReader br) {
			Int16	n;
			float	x;
			float	y;

			m_pos.Clear();
			m_brush	= null;
			m_pen	= null;
			m_start	= 0;
			m_end	= 0;
			Color color	= SigBase.ReadColor(br);
			// A colour with alpha 0 leaves m_brush null, so the shape is drawn unfilled.
			if(color.A > 0) {
				m_brush = new SolidColorBrush(color);
			}
			// One byte is read and ignored before the type code.
			br.ReadByte();
			m_gt		= br.ReadByte();
			m_start		= br.ReadSingle();			// 開始角
			m_end		= br.ReadSingle();			// 終了角
			n			= br.ReadInt16();
			for(int i = 0; i < n; i++) {
				x   = br.ReadSingle();
				y   = br.ReadSingle();
				// Coordinates are scaled by SigBase.Scale and y is negated, turning the file's
				// upward y into WPF's downward screen y: a point (2, 3) becomes (2·Scale,
				// -3·Scale).
				m_pos.Add(new Point(x * SigBase.Scale, -y * SigBase.Scale));
			}

			// The outline pen is optional; without a line head the byte goes through
			// SigBase.BackStep and m_pen stays null.
			if(SigBase.IsHeadL(br.ReadByte())) {
				m_pen = SigBase.ReadPen(br);
			} else {
				SigBase.BackStep(br);
			}
		}

		public RectangleGeometry Rectangle() {
			// Points 0 and 2 serve as opposite corners, so boxes, circles and arcs need at least
			// three stored points.
			return new RectangleGeometry(new Rect(m_pos[0], m_pos[2]));
		}
		public EllipseGeometry Ellipse() {
			return new EllipseGeometry(new Rect(m_pos[0], m_pos[2]));
		}
		/// <summary>
		/// 多角形要素
		/// </summary>
		public StreamGeometry Polygon() {
			StreamGeometry	geo		= new StreamGeometry();
			using (StreamGeometryContext ctx = geo.Open()) {
				// Filled and closed, so the last point is joined back to the first.
				ctx.BeginFigure(m_pos[0], true/* is filled */, true/* is closed */);
				for(int i = 1; i < m_pos.Count; i++) {
					ctx.LineTo(m_pos[i], true, false);
				}
				ctx.Close();
			}
			return geo;
		}
		/// <summary>
		/// 作図要素 直線
		/// </summary>
		public Geometry Line() {
			Geometry geo;
			if(m_pos.Count == 2) {
				geo = new LineGeometry(m_pos[0], m_pos[1]);
			} else {
				geo = Polyline();
			}
			return geo;
		}
		/// <summary>
		/// 作図要素 円弧
		/// </summary>
		public StreamGeometry Arc() {
			bool		isLargeArc;
			Rect		rc		= new Rect(m_pos[0], m_pos[2]);
			Point		start, end;
			StreamGeometry	geo	= new StreamGeometry();

			// SigBase.CalcuArc turns the start and end angles on the ellipse in rc into the two
			// end points and the large-arc flag that ArcTo needs.
			SigBase.CalcuArc(rc, m_start, m_end, out start, out end, out isLargeArc);

			using (StreamGeometryContext ctx = geo.Open()) {
				ctx.BeginFigure(start, true/* is filled */, false/* is closed */);
				// Radii are half the box size; the arc runs clockwise from start to end and the
				// figure is not closed.
				ctx.ArcTo(end,
					new Size(rc.Width/2, rc.Height/2),
					0,
					isLargeArc,
					System.Windows.Media.SweepDirection.Clockwise,
					true, false);
				ctx.Close();
			}

			return geo;
	  	}
		/// <summary>
		/// 作図要素 折れ線
		/// </summary>
		public StreamGeometry Polyline() {
			StreamGeometry geo	= new System.Windows.Media.StreamGeometry();
			using (StreamGeometryContext ctx = geo.Open()) {
				ctx.BeginFigure(m_pos[0], false/* is filled */, false/* is closed */);
				for(int i = 1; i < m_pos.Count; i++) {
					ctx.LineTo(m_pos[i], true, false);
				}
			}
			return geo;
		}
		/// <summary>
		/// 描画
		/// </summary>
		public void Draw(DrawingContext dc, System.Windows.Media.TranslateTransform trans) {
			Geometry	geo	= null;
			if(m_gt == Type_Box) {
				geo	= Rectangle();
			}
			else if(m_gt == Type_Circle) {
				geo	= Ellipse();
			}
			else if(m_gt == Type_Poligon) {
				geo	= Polygon();
			}
			else if(m_gt == Type_Point) {
				geo	= Polygon();
			}
			else if(m_gt == Type_Line) {
				geo	= Line();
			}
			else if(m_gt == Type_Arc) {
				geo	= Arc();
			}
			else if(m_gt == Type_Lineguide) {
				geo	= Polyline();
			}
			// The translation is attached to the geometry, so coordinates stay relative to the
			// symbol origin until drawn; a type code outside 1–7 leaves geo null at this point.
			geo.Transform	= trans;
			dc.DrawGeometry(m_brush, m_pen, geo);
		}
	}

	/// <summary>
	/// 記号 線要素
	/// </summary>
	public class SymbolLine {
		List<Point>	m_pos;				// 座標
		Pen		m_pen;					// ペン

		public SymbolLine(BinaryReader br) {
			m_pos	= new List<Point>();
			m_pen	= null;
			Init(br);
		}

		public void Init(BinaryReader br) {
			Int16	n;
			float	x;
			float	y;

			m_pos.Clear();
			// Ten bytes after the item head are skipped unread before the point count.
			br.BaseStream.Seek(10, SeekOrigin.Current);
			n	= br.ReadInt16();
			for(int i = 0; i < n; i++) {
				x   = br.ReadSingle();
				y   = br.ReadSingle();
				m_pos.Add(new Point(x * SigBase.Scale, -y * SigBase.Scale));
			}
			// The byte before the pen is consumed without a head check, so a line element always
			// carries a pen.
			br.ReadByte();

			m_pen	= SigBase.ReadPen(br);
		}

		/// <summary>
		/// 作図要素 直線
		/// </summary>
		public Geometry Line() {
			Geometry geo;
			if(m_pos.Count == 2) {
				geo = new LineGeometry(m_pos[0], m_pos[1]);
			} else {
				geo = Polyline();
			}
			return geo;
		}
		/// <summary>
		/// 作図要素 折れ線
		/// </summary>
		public StreamGeometry Polyline() {
			StreamGeometry geo	= new StreamGeometry();
			using (StreamGeometryContext ctx = geo.Open()) {
				ctx.BeginFigure(m_pos[0], false/* is filled */, false/* is closed */);
				for(int i = 1; i < m_pos.Count; i++) {
					ctx.LineTo(m_pos[i], true, false);
				}
			}
			return geo;
		}
		/// <summary>
		/// 描画
		/// </summary>
		public void Draw(DrawingContext dc, System.Windows.Media.TranslateTransform trans) {
			Geometry geo	= Line();
			geo.Transform	= trans;
			dc.DrawGeometry(null, m_pen, geo);
		}
	}

	/// <summary>
	/// 記号 文字要素
	/// </summary>
	public class SymbolText {
		FormattedText	m_text;
		Point			m_pt;

		/// <summary>
		/// 文字要素を読み込み
		/// </summary>
		public SymbolText(BinaryReader br) {
			Init(br);
		}

		/// <summary>
		/// 文字要素を読み込み
		/// </summary>
		public void Init(BinaryReader br) {
			bool		underline	= false;
			byte		b;
			byte[]		bytes;
			float		x, y;
			string		fontName	= "Arial";
			FontStyle	fontStyle	= FontStyles.Normal;
			FontWeight	fontWeight	= FontWeights.Normal;
			Int16		points;
			Int16		k;
			Color		color;
			string		szDst = "";

			b	= br.ReadByte();
			// Font code 2 selects Times New Roman; 1 and any other code keep Arial.
			if(b == 1) {				// font
				fontName	= "Arial";
			}
			else if(b == 2) {
				fontName	= "Times New Roman";
			}
			// Any style code other than 2 to 5 keeps normal upright text.
			b	= br.ReadByte();		// 2:太字 3:斜体 4:下線 5:太字斜体
			if(b == 2) {
				fontWeight	= FontWeights.Bold;
			}
			else if(b == 3) {
				fontStyle	= FontStyles.Italic;
			}
			else if(b == 4) {
				underline	= true;
			}
			else if(b == 5) {
				fontWeight	= FontWeights.Bold;
				fontStyle	= FontStyles.Italic;
			}
			points		= br.ReadInt16();
			color		= SigBase.ReadColor(br);
			x			= br.ReadSingle();
			y			= br.ReadSingle();
			m_pt		= new Point(x * SigBase.Scale, -y * SigBase.Scale);
			k			= br.ReadInt16();
			bytes		= br.ReadBytes(k);
			// The k bytes are decoded with Encoding.Default, whose code page depends on the
			// runtime and the system.
			szDst		= System.Text.Encoding.Default.GetString(bytes, 0, k);
			Typeface tf	= new Typeface(new FontFamily(fontName), fontStyle, fontWeight, FontStretches.Normal);
			// The em size is the stored point value times SigBase.PtPix.
			m_text		= new FormattedText(szDst,
							System.Globalization.CultureInfo.CurrentCulture,
							FlowDirection.LeftToRight, tf, points * SigBase.PtPix, new SolidColorBrush(color));
			if(underline) {
				m_text.SetTextDecorations(TextDecorations.Underline);
			}
			// Shifting by half the measured width and height centres the text on the stored point,
			// since DrawText places the top-left corner.
			m_pt.X		-= m_text.Width / 2;
			m_pt.Y		-= m_text.Height / 2;
		}

		/// <summary>
		/// 文字要素を描画
		/// </summary>
		public void Draw(DrawingContext dc, System.Windows.Media.TranslateTransform trans) {
			// Only the translation is applied to the point; rotation comes from a transform pushed
			// by SigSymbol.Draw.
			Point pt	= trans.Transform(m_pt);
			dc.DrawText(m_text, pt);
		}
	}

	/// <summary>
	/// 位置記号クラス
	/// </summary>
	public class SigSymbol {
		public Int16 SigNo;				// 記号通番
		public Int16 DarPr;				// 描画優先度
		System.Collections.ArrayList m_items;

		public SigSymbol() {
			m_items = new System.Collections.ArrayList();
		}

		public void Init(BinaryReader br) {
			byte b;

			m_items.Clear();
			SigNo		= br.ReadInt16();
			DarPr		= br.ReadInt16();
			// Items follow, each introduced by a head byte that selects area, line or text.
			b			= br.ReadByte();
			do {
				if(SigBase.IsHeadSF(b)) {
					m_items.Add(new SymbolArea(br));
				} else if(SigBase.IsHeadSL(b)) {
					m_items.Add(new SymbolLine(br));
				} else if(SigBase.IsHeadST(b)) {
					m_items.Add(new SymbolText(br));
				} else {
					// An unknown head only shows a message; its payload is not skipped, so the
					// next byte read comes from inside that item.
					MessageBox.Show("unknown head");
				}
				b = br.ReadByte();
			} while(!(SigBase.IsHeadH(b) || SigBase.IsEndOfFile(b)));

			// SigBase.BackStep is applied after the terminating byte so that byte is not consumed
			// by this record.
			SigBase.BackStep(br);
		}

		public void Draw(DrawingContext dc, System.Windows.Media.TranslateTransform trans, double angle)
		{
			bool pop	= false;

			// angle is in radians; values within 1e-8 of zero skip the rotation entirely.
			if(Math.Abs(angle) > 0.00000001) {
				// Radians become degrees subtracted from 360, so the symbol turns
				// counter-clockwise on WPF's y-down screen: π/2 gives 270.
				double	a = 360 - (angle * 180 / Math.PI);
				// The rotation centre is the translation offset, the symbol's placement point, and
				// every item drawn before Pop is rotated about it.
				dc.PushTransform(new RotateTransform(a, trans.X, trans.Y));
				pop	= true;
			}
			// Items are drawn in file order, so later items paint over earlier ones.
			foreach(object sigObj in m_items) {
				if(sigObj is SymbolArea) {
					(sigObj as SymbolArea).Draw(dc, trans);
				} else if(sigObj is SymbolLine) {
					(sigObj as SymbolLine).Draw(dc, trans);
				}
				if(sigObj is SymbolText) {
					(sigObj as SymbolText).Draw(dc, trans);
				}
			}
			if(pop) {
				dc.Pop();
			}
		}
	}

	/// <summary>
	/// 文字記号クラス
	/// </summary>
	public class SigText {
		Typeface	m_tf;					// フォント
		bool		m_underline;			// 下線
		double		m_sg;					// フォントサイズ
		SolidColorBrush m_brush;			// ブラシ
		public Int16 SigNo;					// 記号通番
		public Int16 DarPr;					// 描画優先度

		public SigText() {
		}

		/// <summary>
		/// パラメータを読み込む
		/// </summary>
		public void Init(BinaryReader br) {
			byte		b;
			string		name		= "Arial";
			FontStyle	style		= FontStyles.Normal;
			FontWeight	weight		= FontWeights.Normal;

			m_underline	= false;
			SigNo		= br.ReadInt16();
			DarPr		= br.ReadInt16();
			b			= br.ReadByte();			// font type
			if(b == 1) name		= "Arial";
			else if(b == 2) name			= "Times New Roman";

			b			= br.ReadByte();			// font style
			if(b == 2)		weight		= FontWeights.Bold;
			else if(b == 3) style       = FontStyles.Italic;
			else if(b == 4) m_underline = true;
			else if(b == 5) {
				weight  = FontWeights.Bold;
				style   = FontStyles.Italic;
			}
			// The size is stored in points and converted once here with SigBase.PtPix.
			m_sg		= br.ReadInt16() * SigBase.PtPix;		// point

			Color color	= SigBase.ReadColor(br);// color line
			m_brush		= new SolidColorBrush(color);
			m_tf		= new Typeface(new FontFamily(name), style, weight, FontStretches.Normal);
		}

		public void Draw(DrawingContext dc, string text, Point pos, double angle)
		{
			bool pop	= false;
			// FormattedText is built on every call because the string varies; only typeface, size,
			// underline and brush are kept from Init.
			FormattedText ft	= new System.Windows.Media.FormattedText(text,
									System.Globalization.CultureInfo.CurrentCulture,
									FlowDirection.LeftToRight, m_tf, m_sg, m_brush);
			if(m_underline) {
				ft.SetTextDecorations(TextDecorations.Underline);
			}
			// Same rotation rule as SigSymbol.Draw, centred on pos, which is also the top-left
			// corner that DrawText uses.
			if(Math.Abs(angle) > 0.00000001) {
				double	a = 360 - (angle * 180 / Math.PI);
				dc.PushTransform(new RotateTransform(a, pos.X, pos.Y));
				pop	= true;
			}

			dc.DrawText(ft, pos);
			if(pop) {
				dc.Pop();
			}

		}
	}
}
