/*
 * Loads a saved circuit drawing from a comma-separated text file and rebuilds its elements,
 * connection points, lines and two graphs of how the points connect. Each line holds one element,
 * with a type tag in the first field. openfiledata reads the same lines twice. The first pass
 * creates each element and fills its rectangle, direction and point and line coordinates, then
 * adds each point as a graph vertex and links the points of multi-point elements to each other.
 * The second pass reads trailing link indices and joins points across elements, which only works
 * once the first pass has filled the flat point list those indices refer to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;


namespace 试验版
{
    /// <summary>
    /// Holds no state; its one method builds a fresh result on every call.
    /// </summary>
    class Openfile
    {
        /// <summary>
        /// Carries the loader's output; the three lists hold the same dian and liness objects, so a
        /// change to a point through one list is seen through the others.
        /// </summary>
        public class FileDataResult
        {
            /// <summary>
            /// One element per recognised line, in file order, typed as the element base class
            /// whatever its tag.
            /// </summary>
            public List<element> Elements { get; set; }
            /// <summary>
            /// DList[k] is the k-th point in file order, and the link fields in the file are
            /// indices into this list.
            /// </summary>
            public List<dian> DList { get; set; }
            /// <summary>
            /// Built in step with DList, so lines[k] is DList[k].line1.
            /// </summary>
            public List<liness> lines { get; set; }
            /// <summary>
            /// Each point is a vertex, and each edge is either inside one element or a link listed
            /// in the file.
            /// </summary>
            public Graph graph { get; set; }
            public Graph graphll { get; set; }
        }

        /// <summary>
        /// Returns null for an empty path or a missing file. The parent folder is created even when
        /// the file does not exist.
        /// </summary>
        public static FileDataResult openfiledata(string filepath, bool isremainempty = true)//打开文件资料（在空缺的地方，是算，还是放）
        {
            // A null or empty path gives null before any directory or file access.
            if (string.IsNullOrEmpty(filepath)) return null;
            // 自动创建目录（新增安全处理）
            if (Path.GetDirectoryName(filepath) != "" && !(Directory.Exists(Path.GetDirectoryName(filepath))))//安全处理，防止文件路径无文件夹，自动创建文件夹
                Directory.CreateDirectory(Path.GetDirectoryName(filepath));

            // Both an empty path and a missing file give null rather than an empty result, so the
            // caller must null-check before reading Elements.
            if (!File.Exists(filepath))
            {return null;}

            else
            {
                List<element> l1 = new List<element>();//最后返回给原窗口的。
                List<dian> l2 = new List<dian>();
                List<liness> l3 = new List<liness>();
                // Two separate graphs are built, and every vertex and edge call below is made on
                // both, in the same order.
                Graph g1 = new Graph(); Graph g2 = new Graph();


                // A blank line splits to one empty field, matches no tag and is treated like an
                // unknown tag.
                string[] flines = File.ReadAllLines(filepath);//读取文件中每一行

                // nums[i] is the field count of line i; the last three fields hold connection
                // counts for dian1, dian2 and dian3.
                int[] nums = new int[flines.Length];//记录每一行的长度
                for (int i = 0; i < flines.Length; i++)//存入行长度
                {
                    // Counts come from the same comma split used in both passes, so nums[i] - 3,
                    // nums[i] - 2 and nums[i] - 1 index the three trailing count fields.
                    nums[i] = flines[i].Split(',').Length;
                }

                // First pass builds every element so the second pass can refer to points by index.
                // Line i must produce element l1[i]; a line with an unknown tag adds nothing and
                // shifts later indices away from l1.
                for (int i = 0; i < flines.Length; i++)//创建只创建对象一遍（其他x/y信息没有敏感性）
                {
                    // Fields are split on every comma with no quoting, so no value may contain a
                    // comma. A tagged line too short for the fields its branch reads throws
                    // IndexOutOfRangeException. A non-numeric field makes float.Parse or int.Parse
                    // throw, and the load then ends with no result.
                    string[] mylines = flines[i].Split(',');

                    // Field layout: 1-2 rect, 3-4 rect2, 5-6 rect5, 7 direction, 8-9 rect size,
                    // 10-11 rect2 size, 12-13 rect5 size, 14-19 point positions, 20-31 line ends,
                    // 32 onward connection indices.
                    if (mylines[0] == "br")//i为行数
                    {
                        // Each element gets its own Graphics over a private 200x200 bitmap rather
                        // than the window's surface; every branch below repeats this pattern.
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        Break usericon = new Break(g);//调取类


                        usericon.sbname = mylines[0];

                        // br reads only the rect2 position and size (fields 3-4 and 10-11); the
                        // rect and rect5 fields on the line are skipped.
                        usericon.rect2.X = float.Parse(mylines[3]);
                        usericon.rect2.Y = float.Parse(mylines[4]);

                        // Direction must be a whole number; a value such as 1.5 makes int.Parse
                        // throw.
                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect2.Width = float.Parse(mylines[10]);
                        usericon.rect2.Height = float.Parse(mylines[11]);

                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian2.pos.X = float.Parse(mylines[16]);
                        usericon.dian2.pos.Y = float.Parse(mylines[17]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        usericon.dian2.line1.pos.X = float.Parse(mylines[24]);
                        usericon.dian2.line1.pos.Y = float.Parse(mylines[25]);

                        usericon.dian2.line1.pos2.X = float.Parse(mylines[26]);
                        usericon.dian2.line1.pos2.Y = float.Parse(mylines[27]);

                        l1.Add(usericon);
                        // Points and their lines are appended dian1 then dian2, which fixes the l2
                        // indices that other lines use to link to this element.
                        l2.Add(usericon.dian1); l2.Add(usericon.dian2);
                        l3.Add(usericon.dian1.line1); l3.Add(usericon.dian2.line1);

                        // Every two-point element gets an internal edge so a trace passes through
                        // it from one terminal to the other.
                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1); 
                        g1.AddVertex(usericon.dian2); g2.AddVertex(usericon.dian2);
                        g1.AddEdge(usericon.dian1, usericon.dian2); g2.AddEdge(usericon.dian1, usericon.dian2);
                    }


                    // bbr uses the same field layout as br and differs only in the class it
                    // creates.
                    if (mylines[0] == "bbr")//i为行数
                    {
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        dbreak usericon = new dbreak(g);//调取类


                        usericon.sbname = mylines[0];

                        usericon.rect2.X = float.Parse(mylines[3]);
                        usericon.rect2.Y = float.Parse(mylines[4]);

                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect2.Width = float.Parse(mylines[10]);
                        usericon.rect2.Height = float.Parse(mylines[11]);

                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian2.pos.X = float.Parse(mylines[16]);
                        usericon.dian2.pos.Y = float.Parse(mylines[17]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        usericon.dian2.line1.pos.X = float.Parse(mylines[24]);
                        usericon.dian2.line1.pos.Y = float.Parse(mylines[25]);

                        usericon.dian2.line1.pos2.X = float.Parse(mylines[26]);
                        usericon.dian2.line1.pos2.Y = float.Parse(mylines[27]);

                        l1.Add(usericon);
                        l2.Add(usericon.dian1); l2.Add(usericon.dian2);
                        l3.Add(usericon.dian1.line1); l3.Add(usericon.dian2.line1);

                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1);
                        g1.AddVertex(usericon.dian2);g2.AddVertex(usericon.dian2);
                        g1.AddEdge(usericon.dian1, usericon.dian2);g2.AddEdge(usericon.dian1, usericon.dian2);
                    }



                    // el reads the rect fields 1-2 and 8-9 and only the dian1 position and line,
                    // so its first pass reads no field past 23.
                    if (mylines[0] == "el")//i为行数
                    {
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        element usericon = new element(g);


                        usericon.sbname = mylines[0];

                        usericon.rect.X = float.Parse(mylines[1]);
                        usericon.rect.Y = float.Parse(mylines[2]);

                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect.Width = float.Parse(mylines[8]);
                        usericon.rect.Height = float.Parse(mylines[9]);

                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        l1.Add(usericon);
                        l2.Add(usericon.dian1);
                        l3.Add(usericon.dian1.line1);

                        // An "el" has a single point and no internal edge; it is the only kind BFS
                        // will start from.
                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1);
                    }


                    // er takes its box from rect5, with fields 5-6 for position and 12-13 for
                    // size.
                    if (mylines[0] == "er")//i为行数
                    {
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        erby usericon = new erby(g);//调取类


                        usericon.sbname = mylines[0];

                        usericon.rect5.X = float.Parse(mylines[5]);
                        usericon.rect5.Y = float.Parse(mylines[6]);

                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect5.Width = float.Parse(mylines[12]);
                        usericon.rect5.Height = float.Parse(mylines[13]);

                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian2.pos.X = float.Parse(mylines[16]);
                        usericon.dian2.pos.Y = float.Parse(mylines[17]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        usericon.dian2.line1.pos.X = float.Parse(mylines[24]);
                        usericon.dian2.line1.pos.Y = float.Parse(mylines[25]);

                        usericon.dian2.line1.pos2.X = float.Parse(mylines[26]);
                        usericon.dian2.line1.pos2.Y = float.Parse(mylines[27]);

                        l1.Add(usericon);
                        l2.Add(usericon.dian1); l2.Add(usericon.dian2);
                        l3.Add(usericon.dian1.line1); l3.Add(usericon.dian2.line1);

                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1);
                        g1.AddVertex(usericon.dian2); g2.AddVertex(usericon.dian2);
                        g1.AddEdge(usericon.dian1, usericon.dian2); g2.AddEdge(usericon.dian1, usericon.dian2);
                    }


                    // tri is the only kind that reads every point and line field from 14 to 31,
                    // including dian3 at 18-19 and its line at 28-31.
                    if (mylines[0] == "tri")//i为行数
                    {
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        triby usericon = new triby(g);//调取类


                        usericon.sbname = mylines[0];

                        usericon.rect5.X = float.Parse(mylines[5]);
                        usericon.rect5.Y = float.Parse(mylines[6]);

                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect5.Width = float.Parse(mylines[12]);
                        usericon.rect5.Height = float.Parse(mylines[13]);


                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian2.pos.X = float.Parse(mylines[16]);
                        usericon.dian2.pos.Y = float.Parse(mylines[17]);

                        usericon.dian3.pos.X = float.Parse(mylines[18]);
                        usericon.dian3.pos.Y = float.Parse(mylines[19]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        usericon.dian2.line1.pos.X = float.Parse(mylines[24]);
                        usericon.dian2.line1.pos.Y = float.Parse(mylines[25]);

                        usericon.dian2.line1.pos2.X = float.Parse(mylines[26]);
                        usericon.dian2.line1.pos2.Y = float.Parse(mylines[27]);

                        usericon.dian3.line1.pos.X = float.Parse(mylines[28]);
                        usericon.dian3.line1.pos.Y = float.Parse(mylines[29]);

                        usericon.dian3.line1.pos2.X = float.Parse(mylines[30]);
                        usericon.dian3.line1.pos2.Y = float.Parse(mylines[31]);



                        l1.Add(usericon);
                        // Three points are appended here, so the next element's first point sits
                        // three slots further on in l2.
                        l2.Add(usericon.dian1); l2.Add(usericon.dian2); l2.Add(usericon.dian3);
                        l3.Add(usericon.dian1.line1); l3.Add(usericon.dian2.line1); l3.Add(usericon.dian3.line1);

                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1);
                        g1.AddVertex(usericon.dian2);g2.AddVertex(usericon.dian2);
                        g1.AddVertex(usericon.dian3);g2.AddVertex(usericon.dian3);
                        g1.AddEdge(usericon.dian1, usericon.dian2); g2.AddEdge(usericon.dian1, usericon.dian2);
                        g1.AddEdge(usericon.dian1, usericon.dian3); g2.AddEdge(usericon.dian1, usericon.dian3);
                        // Three points are fully meshed so a trace entering any winding reaches
                        // the other two.
                        g1.AddEdge(usericon.dian2, usericon.dian3); g2.AddEdge(usericon.dian2, usericon.dian3);
                    }

                    // mx loads its dian1 and dian2 positions from the file, but muxian.draw
                    // recomputes both from rect2 and direction each time it paints and replaces
                    // these values.
                    if (mylines[0] == "mx")//i为行数
                    {
                        Bitmap img = new Bitmap(200, 200);//声明绘画引用
                        Graphics g = Graphics.FromImage(img);//

                        muxian usericon = new muxian(g);//调取类


                        usericon.sbname = mylines[0];

                        usericon.rect2.X = float.Parse(mylines[3]);
                        usericon.rect2.Y = float.Parse(mylines[4]);

                        usericon.direction = int.Parse(mylines[7]);

                        usericon.rect2.Width = float.Parse(mylines[10]);
                        usericon.rect2.Height = float.Parse(mylines[11]);

                        usericon.dian1.pos.X = float.Parse(mylines[14]);
                        usericon.dian1.pos.Y = float.Parse(mylines[15]);

                        usericon.dian2.pos.X = float.Parse(mylines[16]);
                        usericon.dian2.pos.Y = float.Parse(mylines[17]);

                        usericon.dian1.line1.pos.X = float.Parse(mylines[20]);
                        usericon.dian1.line1.pos.Y = float.Parse(mylines[21]);

                        usericon.dian1.line1.pos2.X = float.Parse(mylines[22]);
                        usericon.dian1.line1.pos2.Y = float.Parse(mylines[23]);

                        usericon.dian2.line1.pos.X = float.Parse(mylines[24]);
                        usericon.dian2.line1.pos.Y = float.Parse(mylines[25]);

                        usericon.dian2.line1.pos2.X = float.Parse(mylines[26]);
                        usericon.dian2.line1.pos2.Y = float.Parse(mylines[27]);

                        l1.Add(usericon);
                        l2.Add(usericon.dian1); l2.Add(usericon.dian2);
                        l3.Add(usericon.dian1.line1); l3.Add(usericon.dian2.line1);

                        g1.AddVertex(usericon.dian1);g2.AddVertex(usericon.dian1);
                        g1.AddVertex(usericon.dian2) ;g2.AddVertex(usericon.dian2);
                        g1.AddEdge(usericon.dian1, usericon.dian2); g2.AddEdge(usericon.dian1, usericon.dian2);
                    }


                }

                // Second pass wires links. Indices in fields from 32 on refer to positions in l2,
                // the flat point list built in file order: two points per two-terminal element,
                // one per el, three per tri.
                for (int i = 0; i < flines.Length; i++)
                {
                    // The line is split again rather than kept from the first pass; l1[i] below
                    // relies on line i having created element i.
                    string[] mylines = flines[i].Split(',');
                    // Example el line: 32 fixed fields, link fields 32 and 33, then counts 2,0,0
                    // in fields 34-36. nums[i] is 37, nums[i]-3 is 34, and j runs over 32 and 33.
                    if (mylines[0] == "el")
                    {
                        // For el the count is read from nums[i]-3, so an el line must still carry
                        // all three trailing count fields.
                        for (int j = 32; j < 32 + int.Parse(mylines[nums[i] - 3]); j++)
                        {
                            // Each link index is looked up in l2. With lines el, br, tri in that
                            // order, l2 is el.dian1=0, br.dian1=1, br.dian2=2, tri.dian1=3,
                            // tri.dian2=4, tri.dian3=5, so a field of 4 joins to the tri's second
                            // point. An index outside l2 throws ArgumentOutOfRangeException. Only
                            // this point's linkpoints gains the entry; the other point gets the
                            // reverse entry only if its own line lists it.
                            l1[i].dian1.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            // Links are added to both graphs and to linkpoints; g1 and g2 start
                            // identical so one can be edited while the other keeps the loaded
                            // state.
                            g1.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]);g2.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]);
                        }
                    }
                    // These four kinds share one layout, dian1 links then dian2 links; the third
                    // trailing count is present but not read.
                    if (mylines[0] == "br" || mylines[0] == "bbr" || mylines[0] == "mx" || mylines[0] == "er")
                    {
                        for (int j = 32; j < 32 + int.Parse(mylines[nums[i] - 3]); j++)
                        {
                            l1[i].dian1.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            g1.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]);g2.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]);
                        }
                        // dian2 links follow straight after the dian1 links; each range is counted
                        // from the trailing counts. Example counts 2,1,0: dian1 uses fields 32-33,
                        // dian2 uses field 34.
                        for (int j = 32 + int.Parse(mylines[nums[i] - 3]); j < 32 + int.Parse(mylines[nums[i] - 3]) + int.Parse(mylines[nums[i] - 2]); j++)
                        {
                            l1[i].dian2.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            g1.AddEdge(l1[i].dian2, l2[int.Parse(mylines[j])]); g2.AddEdge(l1[i].dian2, l2[int.Parse(mylines[j])]);
                        }
                    }
                    // Example tri counts 1,2,1: dian1 uses field 32, dian2 uses fields 33-34 and
                    // dian3 uses field 35. The counts then sit at 36-38, so nums[i] is 39.
                    if (mylines[0] == "tri")
                    {
                        for (int j = 32; j < 32 + int.Parse(mylines[nums[i] - 3]); j++)
                        {
                            l1[i].dian1.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            g1.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]); g2.AddEdge(l1[i].dian1, l2[int.Parse(mylines[j])]);
                        }
                        for (int j = 32 + int.Parse(mylines[nums[i] - 3]); j < 32 + int.Parse(mylines[nums[i] - 3]) + int.Parse(mylines[nums[i] - 2]); j++)
                        {
                            l1[i].dian2.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            g1.AddEdge(l1[i].dian2, l2[int.Parse(mylines[j])]); g2.AddEdge(l1[i].dian2, l2[int.Parse(mylines[j])]);
                        }
                        // tri reads all three counts; its dian3 range starts after the dian1 and
                        // dian2 ranges.
                        for (int j = 32 + int.Parse(mylines[nums[i] - 3]) + int.Parse(mylines[nums[i] - 2]); j < 32 + int.Parse(mylines[nums[i] - 3]) + int.Parse(mylines[nums[i] - 2]) + int.Parse(mylines[nums[i] - 1]); j++)
                        {
                            l1[i].dian3.linkpoints.Add(l2[int.Parse(mylines[j])]);
                            g1.AddEdge(l1[i].dian3, l2[int.Parse(mylines[j])]); g2.AddEdge(l1[i].dian3, l2[int.Parse(mylines[j])]);
                        }
                    }
                }

                // The lists share point objects, so every l3 entry stays tied to its l2 point
                // through that point's line1.
                FileDataResult result = new FileDataResult
                {
                    Elements = l1,
                    DList = l2,
                    lines = l3,
                    graph = g1,
                    graphll = g2
                };

                // A file whose lines all have unknown tags still returns a result, with empty
                // lists and graphs with no vertices.
                return result;
            }
        }
    }
}
