// Stand-in for the game's fixed-point number, vector and bounds types (the game is not on these
// machines). Type and member names are the game's scrambled ones, as src/ spells them; the numbers
// are exact decimals, so every result can be checked to the last digit.
using System;
using FPS = HHBCPNCDNDH;
using IVE = IBGCBLLKIHA;

/// <summary>
/// The game's fixed-point number.
/// </summary>
public struct HHBCPNCDNDH
{
    public decimal value;

    /// <summary>Zero.</summary>
    public static readonly FPS DBOMOJGKIFI = default;
    /// <summary>One.</summary>
    public static readonly FPS GNIKMEGGCEP = NKKIFJJEPOL(1);

    public static FPS NKKIFJJEPOL(decimal value) => new FPS { value = value };
    public static FPS GAFCIOAEGKD(FPS a, FPS b) => NKKIFJJEPOL(a.value + b.value);
    public static FPS FCKBPDNEAOG(FPS a, FPS b) => NKKIFJJEPOL(a.value - b.value);
    public static FPS AJOCFFLIIIH(FPS a, FPS b) => NKKIFJJEPOL(a.value * b.value);
    public static FPS FCGOICMIBEA(FPS a, FPS b) => NKKIFJJEPOL(a.value / b.value);
    public static FPS GANELPBAOPN(FPS a) => NKKIFJJEPOL(-a.value);
    public static FPS ANJPNFDPHFP(FPS a, FPS b) => NKKIFJJEPOL(Math.Min(a.value, b.value));
    public static FPS BBGBJJELCFJ(FPS a, FPS b) => NKKIFJJEPOL(Math.Max(a.value, b.value));
    public static bool ODMJDNBPOIH(FPS a, FPS b) => a.value == b.value;
    public static bool EAOICALCHJI(FPS a, FPS b) => a.value != b.value;
    public static bool OAHDEOGKOIM(FPS a, FPS b) => a.value > b.value;
    public static bool HPLPMEAOJPM(FPS a, FPS b) => a.value < b.value;
    /// <summary>The whole part, rounded down.</summary>
    public static int HGDAIHMEFKC(FPS a) => (int)decimal.Floor(a.value);

    public override bool Equals(object obj) => obj is FPS other && other.value == value;
    public override int GetHashCode() => value.GetHashCode();
    public override string ToString() => decimal.Round(value, 4).ToString("0.####");
}

/// <summary>
/// The game's fixed-point vector: x is GCPKPHMKLBN, y is CGJJEHPPOAN, and y points up.
/// </summary>
public struct IBGCBLLKIHA
{
    public FPS GCPKPHMKLBN;
    public FPS CGJJEHPPOAN;

    public IBGCBLLKIHA(FPS x, FPS y)
    {
        GCPKPHMKLBN = x;
        CGJJEHPPOAN = y;
    }

    public IBGCBLLKIHA(int x, int y) : this(FPS.NKKIFJJEPOL(x), FPS.NKKIFJJEPOL(y))
    {
    }

    public static IVE GCPFGINDGEM() => default;
    public static IVE GNBPBDKODEA() => new IVE(0, 1);
    public static IVE DABJBJIFJNL() => new IVE(0, -1);
    public static IVE NNMGIPECJPP() => new IVE(1, 0);
    public static IVE AFOJCAGFFAN() => new IVE(-1, 0);
    public static IVE GAFCIOAEGKD(IVE a, IVE b) => new IVE(FPS.GAFCIOAEGKD(a.GCPKPHMKLBN, b.GCPKPHMKLBN), FPS.GAFCIOAEGKD(a.CGJJEHPPOAN, b.CGJJEHPPOAN));
    public static IVE FCKBPDNEAOG(IVE a, IVE b) => new IVE(FPS.FCKBPDNEAOG(a.GCPKPHMKLBN, b.GCPKPHMKLBN), FPS.FCKBPDNEAOG(a.CGJJEHPPOAN, b.CGJJEHPPOAN));
    public static IVE AJOCFFLIIIH(IVE a, FPS b) => new IVE(FPS.AJOCFFLIIIH(a.GCPKPHMKLBN, b), FPS.AJOCFFLIIIH(a.CGJJEHPPOAN, b));
    public static IVE FCGOICMIBEA(IVE a, FPS b) => new IVE(FPS.FCGOICMIBEA(a.GCPKPHMKLBN, b), FPS.FCGOICMIBEA(a.CGJJEHPPOAN, b));

    /// <summary>The length.</summary>
    public FPS BIJDJEBEJLL() => FPS.NKKIFJJEPOL((decimal)Math.Sqrt((double)(GCPKPHMKLBN.value * GCPKPHMKLBN.value + CGJJEHPPOAN.value * CGJJEHPPOAN.value)));

    public override string ToString() => $"({GCPKPHMKLBN}, {CGJJEHPPOAN})";
}

/// <summary>
/// An axis-aligned box in the world, kept as its centre and size.
/// </summary>
public struct JEPKNLONCHD
{
    public IVE center;
    public IVE size;

    public JEPKNLONCHD(IVE center, IVE size)
    {
        this.center = center;
        this.size = size;
    }

    /// <summary>The extents: half the size on each axis.</summary>
    public IVE BFODNCPCHHN() => IVE.FCGOICMIBEA(size, FPS.NKKIFJJEPOL(2));
    /// <summary>The lower corner.</summary>
    public IVE DLIFPGENCIG() => IVE.FCKBPDNEAOG(center, BFODNCPCHHN());
    /// <summary>The upper corner.</summary>
    public IVE GKKKKGIFFDH() => IVE.GAFCIOAEGKD(center, BFODNCPCHHN());

    /// <summary>Whether the two boxes overlap or touch.</summary>
    public bool GJNBHIPKIFH(JEPKNLONCHD other)
    {
        IVE min = DLIFPGENCIG(), max = GKKKKGIFFDH(), otherMin = other.DLIFPGENCIG(), otherMax = other.GKKKKGIFFDH();
        return min.GCPKPHMKLBN.value <= otherMax.GCPKPHMKLBN.value && otherMin.GCPKPHMKLBN.value <= max.GCPKPHMKLBN.value
            && min.CGJJEHPPOAN.value <= otherMax.CGJJEHPPOAN.value && otherMin.CGJJEHPPOAN.value <= max.CGJJEHPPOAN.value;
    }
}

/// <summary>
/// The game's float vector; src/ only passes its zero on.
/// </summary>
public struct JKMAAHELEMF
{
    public static JKMAAHELEMF GCPFGINDGEM() => default;
}

/// <summary>
/// A point in whole pixels.
/// </summary>
public struct IntPoint
{
    public int x;
    public int y;

    public IntPoint(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static IVE operator *(IntPoint point, FPS scale) => IVE.AJOCFFLIIIH(new IVE(point.x, point.y), scale);
}
