/*
 * The base of the gallery template; it adds nothing to ContentHtmlBase.
 */
namespace NorviBex
{
    public abstract class GalleryHtmlBase : ContentHtmlBase
    {
    }
}
