/*
 * Pairs package data with its image and an optional time.
 */
using System;

namespace ElroLin.Vo
{
    public class ImageVo
    {
        private PackageDataVo packageDataVo;
        private HkImage image;
        private DateTime? time;
    }
}
