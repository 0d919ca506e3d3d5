/*
 * A FieldSpec subclass that forwards its constructor arguments unchanged and adds nothing.
 */
using XSharp.VO;
using VO;

public class RODCIS_HLADAJ : VO.FieldSpec
{
    public RODCIS_HLADAJ(params XSharp.__Usual[] h) : base(h)
    {
    }
}
