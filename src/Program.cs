/*
 * Builds a random star catalogue and prints a summary of it. It fills 130 rows with random X and Y
 * coordinates, then gives each row a star class drawn from weighted ranges. It prints every
 * object, then the mean coordinates and each class's count and share of the total. All passes
 * share one float table, where columns 0 and 1 hold coordinates and column 2 holds a negative
 * class code. The output loops match on those exact codes.
 */
using System;

namespace Galaxy3
{
    class Program
    {
        static void Main(string[] args)
        {
            ushort numberOfObjects = 130;
            ushort xLength = 3;
            ushort Xmax = 1000, Ymax = 1000;
            // Each row is one object, and the column indices are fixed by X, Y and C below.
            float[,] objects = new float[numberOfObjects, xLength];
            Random myRandom = new Random();
            byte X = 0, Y = 1, C = 2;
            // Массив xLength = 3 элемента на каждый numberOfObjects = 130 объектов
            // Массив типа float с обозначенными двумя индексами
            // objects[0, 0] // первый координат
            // objects[0, 1] // второй координат
            // objects[0, 2] // классификация звёзд
            // Цикл заполнения.
            for (ushort i = 0; i < numberOfObjects; i++)
            {
                // Next(10000) / 10f gives a coordinate from 0.0 to 999.9 in steps of 0.1, so 4567
                // becomes 456.7.
                objects[i, X] = myRandom.Next(Xmax*10) / 10f;
                objects[i, Y] = myRandom.Next(Ymax*10) / 10f;
            }
            // These are cumulative upper bounds on a roll of 0 to 99, so each class gets the width
            // of its band: M 30 %, K 20 %, G 15 %, F 10 %, A 8 %, B 6 %, O 4 %, Pulsar 3 %, Black
            // Hole 4 %.
            ushort M = 30, K = 50, G = 65, F = 75, A = 83, B = 89, O = 93, Pulsar = 96, BlackHole = 100;
            for (ushort i = 0; i < numberOfObjects; i++)
            {
                objects[i, C] = myRandom.Next(100);
                // The ifs are not chained with else, so the replacement code must be negative to
                // stop later checks from matching again. Every later lower bound is at least 30,
                // and no negative code can reach it. For example, a roll of 70 fails every test
                // until G <= 70 < F and becomes -13, and no later test matches -13.
                if ( 0 <= objects[i, C] && objects[i, C] < M) objects[i, C] = -16f; // класс М - красный карлик
                if (M <= objects[i, C] && objects[i, C] < K) objects[i, C] = -15f; // класс К - жёлтый карлик типа Солнца
                if (K <= objects[i, C] && objects[i, C] < G) objects[i, C] = -14f; // класс G - жёлтые и белые гиганты
                if (G <= objects[i, C] && objects[i, C] < F) objects[i, C] = -13f; // класс F - белые и голубоватые звёзды
                if (F <= objects[i, C] && objects[i, C] < A) objects[i, C] = -12f; // класс A - белые звезды, яркие
                if (A <= objects[i, C] && objects[i, C] < B) objects[i, C] = -11f; // класс B - голубоватые гиганты, яркие
                if (B <= objects[i, C] && objects[i, C] < O) objects[i, C] = -10f; // класс O - ярчайшие звёзды
                if (O <= objects[i, C] && objects[i, C] < Pulsar) objects[i, C] = -2f; // класс "Пульсар"
                if (Pulsar <= objects[i, C] && objects[i, C] < BlackHole) objects[i, C] = -1f; // класс "Чёрная дыра"
            }
            // Цикл вывода.
            for (ushort i = 0; i < numberOfObjects; i++)
            {
                Console.Out.Write("Галактический объект № " + (i + 1) + " -");
                // Exact float equality works here because each code was assigned as an exact
                // literal and never recomputed.
                if (objects[i, C] == -16f) Console.Out.Write(" Класс \"M\"         ");
                if (objects[i, C] == -15f) Console.Out.Write(" Класс \"K\"         ");
                if (objects[i, C] == -14f) Console.Out.Write(" Класс \"G\"         ");
                if (objects[i, C] == -13f) Console.Out.Write(" Класс \"F\"         ");
                if (objects[i, C] == -12f) Console.Out.Write(" Класс \"A\"         ");
                if (objects[i, C] == -11f) Console.Out.Write(" Класс \"B\"         ");
                if (objects[i, C] == -10f) Console.Out.Write(" Класс \"O\"         ");
                if (objects[i, C] ==  -2f) Console.Out.Write(" Класс \"Pulsar\"    ");
                if (objects[i, C] ==  -1f) Console.Out.Write(" Класс \"Black Hole\"");
                // The coordinates are converted to text with the current culture, so the decimal
                // separator depends on system settings.
                Console.Out.WriteLine(". Координаты - " + objects[i, X] + " : " + objects[i, Y]);
            }
            // Подсчет среднеарифметических координат.
            float middleOfX = 0, middleOfY = 0;
            // The counters are floats, so the percentage lines divide in floating point rather
            // than truncating. For example, 20 * 100 / 130 gives about 15.38 instead of 15.
            float numberOfMdwarfs = 0, numberOfKstars = 0, numberOfGstars = 0, numberOfFstars = 0,
                   numberOfAstars = 0, numberOfBstars = 0, numberOfOstars = 0, numberOfPulsars = 0, 
                   numberOfBlackHoles = 0;
            for (ushort i = 0; i < numberOfObjects; i++)
            {
                // Coordinates are summed in the same pass that counts classes, and the sums are
                // divided by the object count after the loop.
                middleOfX += objects[i, X];
                middleOfY += objects[i, Y];
                if (objects[i, C] == -16f) numberOfMdwarfs++;
                if (objects[i, C] == -15f) numberOfKstars++;
                if (objects[i, C] == -14f) numberOfGstars++;
                if (objects[i, C] == -13f) numberOfFstars++;
                if (objects[i, C] == -12f) numberOfAstars++;
                if (objects[i, C] == -11f) numberOfBstars++;
                if (objects[i, C] == -10f) numberOfOstars++;
                if (objects[i, C] ==  -2f) numberOfPulsars++;
                if (objects[i, C] ==  -1f) numberOfBlackHoles++;
            }
            // numberOfObjects is the fixed nonzero constant, so this division always has a
            // divisor.
            middleOfX /= numberOfObjects;
            middleOfY /= numberOfObjects;
            Console.Out.WriteLine();
            Console.Out.WriteLine("Среднеарифметические координаты = " + middleOfX + " : " + middleOfY);
            Console.Out.WriteLine();
            Console.Out.WriteLine("Количество звёзд:");
            Console.Out.Write("Класс \"M\"          - " + numberOfMdwarfs + " шт.");
            // A count of 39 gives 39 * 100 / 130 = 30 %, which matches the expected weight of
            // class M.
            Console.Out.WriteLine(" - " + numberOfMdwarfs * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"K\"          - " + numberOfKstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfKstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"G\"          - " + numberOfGstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfGstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"F\"          - " + numberOfFstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfFstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"A\"          - " + numberOfAstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfAstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"B\"          - " + numberOfBstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfBstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"O\"          - " + numberOfOstars + " шт.");
            Console.Out.WriteLine(" - " + numberOfOstars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"Pulsar\"     - " + numberOfPulsars + " шт.");
            Console.Out.WriteLine(" - " + numberOfPulsars * 100 / numberOfObjects + " %");
            Console.Out.Write("Класс \"Black Hole\" - " + numberOfBlackHoles + " шт.");
            Console.Out.WriteLine(" - " + numberOfBlackHoles * 100 / numberOfObjects + " %");
            // Waits for Enter so the console output stays visible.
            Console.In.ReadLine();
        }
    }
}
