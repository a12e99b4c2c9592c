using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UniGif;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.2046.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute("TextureList", IsNullable = false)]
public class TextureList
{

    public List<GifTexture> gifTextures
    {
        get;
        set;
    }

    public int loopCount
    {
        get;
        set;
    }

    public int width
    {
        get;
        set;
    }

    public int height
    {
        get;
        set;
    }
}
