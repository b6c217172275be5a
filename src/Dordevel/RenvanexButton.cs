/*
 * Holds a texture and a text as two public fields.
 */
using UnityEngine;

namespace Dordevel
{
    public class RenvanexButton
    {
        public Texture2D Texture;
        public string Text;
    }
}
