/*
 * Exposes read-only strings describing a paper source, including two image paths.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    public interface IPaperSourceVM
    {
        string Source { get; }
        string PaperType { get; }
        string Status { get; }
        string Width { get; }
        string SourcePathImage { get; }
        string StatusPathImage { get; }

        
    }
}
