/*
 * Searches the screen for one of the activity's configured images and, once it is found, drives
 * the mouse at it, retrying until success, error or timeout. The constructor copies the incoming
 * activity's properties and parses its parameters. RunImagesEvent then calls RunImages in a loop,
 * which uses FindImage and the mouse helpers. A background TimeOutCheck shares _monitor and the
 * volatile flags with that loop. The loop sets Finished and pulses the monitor to end the wait
 * early, and TimeOutCheck sets TimedOut if its wait expires first.
 */
using DataModels;
using Engine.Images;
using Exceptions;
using Exceptions.generic;
using Logger;
using Parser;
using Engine.MouseKeyboard;
using System;
using System.Collections.Generic;
using Translator;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.Drawing;

namespace ImagesEvents
{
    public class ImagesActivity : BaseActivity
    {
        /// <summary>
        /// Lock and wait/pulse object shared by the retry loop and TimeOutCheck.
        /// </summary>
        private object _monitor { get; set; } = new();
        /// <summary>
        /// TimedOut is written by the timeout task, while Finished and Errored are written by the
        /// loop and RunImages; volatile lets each thread see the other's writes without locking.
        /// </summary>
        private volatile bool TimedOut = false;
        private volatile bool Finished = false;
        private volatile bool Errored = false;

        private ImagesParameters _parameters;

        /// <summary>
        /// Copies each public property of activity's runtime type onto this instance by reflection,
        /// so activity must not be null and every such property must also exist here, or
        /// GetProperty returns null and the call throws; then maps ActivityParameters into
        /// ImagesParameters and runs it through ParseActivity2 with the variables.
        /// </summary>
        public ImagesActivity(BaseActivity? activity, List<Variable>? variables)
        {
            foreach (var prop in activity!.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<ImagesParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ImagesParameters>(parameters, variables, true);
        }

        public async Task<ActivityResult> RunImagesEvent(IEnumerable<ScreenCaptureParameters> images, ILogger logger, CancellationToken cancellationToken)
        {
            // Not awaited and it only raises TimedOut, so a timeout is noticed after the current
            // attempt ends: a 5000 ms timeout can stop after 5000 ms plus one search and up to a
            // 100 ms pause.
            _ = Task.Run(TimeOutCheck);

            int iteration = 0;

            try
            {
                ActivityResult result;
                // With _TimeOut at 0 the while condition is false, so the body runs once: one
                // search, a 100 ms pause if that search fails, then exit.
                do
                {
                    result = await RunImages(images, cancellationToken);

                    // Finished is set before pulsing so that TimeOutCheck, whether already waiting
                    // or not yet inside the lock, sees it and does not mark a timeout.
                    if (result.Success || TimedOut || Errored)
                    {
                        Finished = true;
                        lock (_monitor)
                        {
                            Monitor.Pulse(_monitor);
                        }
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        break;
                    }
                    cancellationToken.ThrowIfCancellationRequested();
                    // Cancellation during the pause throws OperationCanceledException, which is
                    // handled below.
                    await Task.Delay(100, cancellationToken);
                    // Forzar recolección de basura occasionalmente ya que sino se llena de
                    // basura durante los ciclos de Delay
                    iteration++;
                    if (iteration == 10)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        iteration = 0;
                    }
                    // Mientras no se haya encontrado la imagen y no se haya superado el timeout
                } while (_parameters._TimeOut != 0);
                // Si no se encontró la imagen y hubo timeout
                if (!result.Success && !Errored)
                {
                    // Reached after a timeout or a single failed attempt without error; the
                    // message depends on whether the image was meant to be absent.
                    if (!_parameters.CheckImageNotFound)
                        logger.Log(ILogger.LogLevel.ERROR, null, Name, Caption, false, Localization.Translate("LogImages_ImageNotFound", "BasicPackageTranslator"));
                    else
                        logger.Log(ILogger.LogLevel.ERROR, null, Name, Caption, false, Localization.Translate("LogImages_ImageStillPresent", "BasicPackageTranslator"));
                }
                return result;

            }
            catch (OperationCanceledException)
            {
                // Cancellation also releases the waiting TimeOutCheck before rethrowing.
                Finished = true;
                lock (_monitor)
                {
                    Monitor.Pulse(_monitor);
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                throw;
            }
        }

        private void TimeOutCheck()
        {            
            // A zero timeout means there is nothing to wait for.
            if (_parameters._TimeOut == 0) return;
            lock (_monitor)
            {
                // Checking Finished inside the lock avoids waiting the full timeout when the loop
                // pulsed before this task took the lock; a pulse ends the wait early.
                if (!Finished) Monitor.Wait(_monitor, TimeSpan.FromMilliseconds(_parameters._TimeOut));
            }
            if (!Finished)
            {
                TimedOut = true;
            }
        }

        private async Task<ActivityResult> RunImages(IEnumerable<ScreenCaptureParameters> images, CancellationToken cancellationToken)
        {
            try
            {
                var mainImagePosition = FindImage(images);
                // Point (-1,-1) is the not-found result; a -1 in either coordinate counts as not
                // found.
                bool mainImageFound = !(mainImagePosition.X == -1 || mainImagePosition.Y == -1);

                // In this mode success is inverted and no mouse action is taken.
                if (_parameters.CheckImageNotFound)
                {
                    return CheckImageNotFoundTrue(mainImageFound);
                }

                if (!mainImageFound)
                {
                    return BuildActivityResult(false, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
                }

                // Actions run in this fixed order: move, click, press, release, each only if
                // enabled.
                if (_parameters.MoveToImage)
                {
                    await MoveToImage(mainImagePosition, cancellationToken);
                }

                if (_parameters.Click)
                {
                    await ClickImage(mainImagePosition, cancellationToken);
                }

                if (_parameters.MousePress)
                {
                    ClickPressImage();
                }

                if (_parameters.MouseRelease)
                {
                    ClickReleaseImage();
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Errored stops the retry loop in RunImagesEvent and suppresses its not-found log.
                Errored = true;
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new ImagesException(Localization.Translate("Images_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

        private Point FindImage(IEnumerable<ScreenCaptureParameters> activityImages)
        {
            try
            {
                var imagePosition = new Point(-1, -1);
                // Keeps only images whose Id is listed in ImageIds, in their original order; if
                // none match, the loop is skipped and (-1,-1) is returned.
                activityImages = activityImages.Where(image => _parameters.ImageIds.Contains(image.Id));

                for (int i = 0; i < activityImages.Count(); i++)
                {
                    var screenImagePosition = new Point(activityImages.ElementAt(i).PositionX, activityImages.ElementAt(i).PositionY);
                    var imageSize = new Size(activityImages.ElementAt(i).Width, activityImages.ElementAt(i).Height);

                    var firstImage = new ImageData { Name = activityImages.ElementAt(i).CombinedName, ImageBase64 = activityImages.ElementAt(i).ImageBase64, ImagePosition = screenImagePosition, ImageSize = imageSize, Threshold = activityImages.ElementAt(i).Threshold, AreaTop = activityImages.ElementAt(i).AreaTop, AreaLeft = activityImages.ElementAt(i).AreaLeft, AreaBottom = activityImages.ElementAt(i).AreaBottom, AreaRight = activityImages.ElementAt(i).AreaRight };

                    // Anchored images also pass a second ImageData built from the anchor fields,
                    // with the same Threshold and fixed area values.
                    if (activityImages.ElementAt(i).Anchor)
                    {
                        var anchorPosition = new Point(activityImages.ElementAt(i).AnchorPositionX, activityImages.ElementAt(i).AnchorPositionY);
                        var anchorSize = new Size(activityImages.ElementAt(i).AnchorWidth, activityImages.ElementAt(i).AnchorHeight);

                        var secondImage = new ImageData { Name = activityImages.ElementAt(i).AnchorCombinedName, ImageBase64 = activityImages.ElementAt(i).AnchorBase64, ImagePosition = anchorPosition, ImageSize = anchorSize, Threshold = activityImages.ElementAt(i).Threshold, AreaTop = 25, AreaLeft = 25, AreaBottom = -1, AreaRight = -1 };

                        imagePosition = ImageComparer.SearchImage(firstImage, secondImage);
                    }
                    else
                    {
                        imagePosition = ImageComparer.SearchImage(firstImage);
                    }

                    // Stops at the first image found; otherwise imagePosition keeps the last
                    // search result.
                    if (imagePosition.X != -1 && imagePosition.Y != -1)
                    {
                        break;
                    }
                }

                return imagePosition;
            }
            catch (ImagesException ex) 
            {
                // An ImagesException from the search is rewrapped with the coordinate-limit
                // message, and any other exception gets the generic finding message; both end in
                // RunImages' catch.
                throw new ImagesException(Localization.Translate("Coordinates_Limit", "BasicPackageTranslator"), ex);
            }
            catch (Exception ex)
            {
                throw new ImagesException(Localization.Translate("Images_ExceptionFindingImage", "BasicPackageTranslator"), ex);
            }
        }

        /// <summary>
        /// Succeeds toward IdNextActivityTrue when the image is absent, and fails toward
        /// IdNextActivityFalse when it is present.
        /// </summary>
        private ActivityResult CheckImageNotFoundTrue(bool imageFound)
        {
            if (!imageFound)
                return BuildActivityResult(true, false, false, default, _parameters.IdNextActivityTrue);
            else
                return BuildActivityResult(false, false, SingleOutput, 0, default, _parameters.IdNextActivityFalse);
        }

        private async Task MoveToImage(Point position, CancellationToken cancellationToken)
        {
            // Moves the pointer to the absolute screen point found, passing MovementDelay.
            await MouseEngine.MoveMouseAbsolute(position, _parameters.MovementDelay, cancellationToken);
        }

        private async Task ClickImage(Point position, CancellationToken cancellationToken)
        {
            // Passes _ClickCount, Button and _Interval to MouseClick.
            await MouseEngine.MouseClick(_parameters._ClickCount, _parameters.Button, _parameters._Interval, cancellationToken);
        }

        private void ClickPressImage()
        {
            // Presses Button without releasing it; when MouseRelease is also set,
            // ClickReleaseImage runs right after.
            MouseEngine.PressButton(_parameters.Button);
        }

        private void ClickReleaseImage()
        {
            MouseEngine.ReleaseButton(_parameters.Button);
        }
    }
}
