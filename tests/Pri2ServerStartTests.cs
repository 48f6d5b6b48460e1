/*
 * Drives Pri2ServerStart through Run and collects each Confirmed phase in a blocking queue,
 * checking that every phase in enum order confirms itself, and that a phase run before Init writes
 * a fatal NullReferenceException to standard error, after which Prepare still confirms but Stop
 * does not.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Ixvera.IFace.Pri2;
using Ixvera.ctlrsvc.Persist;
using Xunit;

public class Pri2ServerStartTests
{
    private readonly Pri2ServerStart mModule = new Pri2ServerStart();
    private readonly BlockingCollection<Fase> mConfirmed = new BlockingCollection<Fase>();

    public Pri2ServerStartTests()
    {
        mModule.Confirmed += mConfirmed.Add;
    }

    [Fact]
    public void EveryFaseIsConfirmedInTurn()
    {
        foreach (var fase in Enum.GetValues<Fase>())
        {
            mModule.Run(fase);
            Assert.True(mConfirmed.TryTake(out var done, 5000));
            Assert.Equal(fase, done);
        }
    }

    [Fact]
    public void FailureBeforeInitIsReportedAndConfirmedButStopIsNot()
    {
        var error = new StringWriter();
        Console.SetError(error);
        mModule.Run(Fase.Prepare);
        Assert.Contains("PERSIST FATAL System.NullReferenceException", error.ToString());
        // A zero timeout means Prepare's confirmation must already be queued when Run returns.
        Assert.True(mConfirmed.TryTake(out var done, 0));
        Assert.Equal(Fase.Prepare, done);

        error.GetStringBuilder().Clear();
        mModule.Run(Fase.Stop);
        Assert.Contains("PERSIST FATAL System.NullReferenceException", error.ToString());
        Assert.False(mConfirmed.TryTake(out _, 1000));
    }
}
