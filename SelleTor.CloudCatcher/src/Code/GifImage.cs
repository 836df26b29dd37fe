using System.Drawing;
using System.Drawing.Imaging;

namespace SelleTor.CloudCatcher.Code
{
    /// <summary>
    /// Steps through the frames of an animated GIF: the file at the path given, or, for an empty
    /// path, the program's backup progress animation. After the last frame it starts again.
    /// </summary>
    public class GifImage
    {
        private readonly Image gifImage;
        private readonly FrameDimension dimension;
        private readonly int frameCount;
        private int currentFrame = -1;

        public GifImage(string path)
        {
            gifImage = string.IsNullOrEmpty(path)
                ? (Image)Properties.Resources.TopPane_DownloadProgressIcon_gif
                : Image.FromFile(path);
            dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            frameCount = gifImage.GetFrameCount(dimension);
        }

        public Image GetNextFrame()
        {
            currentFrame = (currentFrame + 1) % frameCount;
            gifImage.SelectActiveFrame(dimension, currentFrame);
            return (Image)gifImage.Clone();
        }
    }
}
