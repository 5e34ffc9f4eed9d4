/*
 * Numbers the formulas an open-channel setup can choose from, with codes 0x00 through 0x24 and no
 * gaps.
 */
namespace FlowMeter.Entities
{
  public enum iSonicFormulaType
  {
    /// <summary>
    /// OpenChannelTable is 0, so default(iSonicFormulaType) and any unassigned field select the
    /// table rather than a formula.
    /// </summary>
    OpenChannelTable = 0x0000,
    /// <summary>
    /// RESERVED1 to RESERVED3 hold codes 1, 2 and 6, so that the named formulas keep their numeric
    /// positions.
    /// </summary>
    RESERVED1 = 0x0001,
    RESERVED2 = 0x0002,
    ContractedRectangularWeir = 0x0003,
    SuppressedRectangularWeir = 0x0004,
    CipolettiWeir = 0x0005,
    RESERVED3 = 0x0006,
    ManningEquationRectangularChannel = 0x0007,
    ManningEquationPipe = 0x0008,
    VNotchWeir30 = 0x0009,
    VNotchWeir45 = 0x000A,
    VNotchWeir60 = 0x000B,
    VNotchWeir90 = 0x000C,
    /// <summary>
    /// The Parshall flumes take 0x0D to 0x17 and the manhole flumes 0x18 to 0x1C, each ordered by
    /// the number in its name.
    /// </summary>
    ParshallFlume1 = 0x000D,
    ParshallFlume2 = 0x000E,
    ParshallFlume3 = 0x000F,
    ParshallFlume6 = 0x0010,
    ParshallFlume9 = 0x0011,
    ParshallFlume12 = 0x0012,
    ParshallFlume18 = 0x0013,
    ParshallFlume24 = 0x0014,
    ParshallFlume36 = 0x0015,
    ParshallFlume48 = 0x0016,
    ParshallFlume60 = 0x0017,
    ManholeFlume4 = 0x0018,
    ManholeFlume6 = 0x0019,
    ManholeFlume8 = 0x001A,
    ManholeFlume10 = 0x001B,
    ManholeFlume12 = 0x001C,
    ExponentialEquation = 0x001D,
    /// <summary>
    /// Formulas the iSonic settings form uses, with their own codes after ExponentialEquation.
    /// </summary>
    Constant = 0x001E,
    CutthroatFlume = 0x001F,
    PalmerBowlusFlume = 0x0020,
    KennisonFlumeMetric = 0x0021,
    AriFlume = 0x0022,
    TresvaseFlumeV1 = 0x0023,
    TresvaseFlumeV2 = 0x0024
  }
}
